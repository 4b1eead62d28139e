/*
 * Stand-in for the Cardboard SDK (a device): the one Cardboard instance, whose trigger is a tap on
 * the screen, reported as "Mouse 0"; StereoController, the behaviour on a stereo camera.
 */
using UnityEngine;

public class Cardboard
{
    static Cardboard sdk;
    public static Cardboard SDK { get { return sdk ?? (sdk = new Cardboard()); } }
    /// <summary>True on the frame the screen is tapped.</summary>
    public bool Triggered { get { return Input.Down("Mouse 0"); } }
    public int recentered;
    public void Recenter() { recentered++; }
}

public class StereoController : Behaviour { }
