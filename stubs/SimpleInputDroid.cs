/*
 * Stand-in for the on-screen fire button: held while the screen ("Mouse 0") is touched.
 */
using UnityEngine;

public class SimpleInputDroid
{
    static SimpleInputDroid instance;
    public static SimpleInputDroid Instance { get { return instance ?? (instance = new SimpleInputDroid()); } }
    public bool IsFireDown() { return Input.GetButton("Mouse 0"); }
}
