/*
 * Sets exponential fog with a fixed colour and density 0.004 in Start, then destroys this
 * component so the settings are written once.
 */
using UnityEngine;

public class fog_acantilado : MonoBehaviour {

	// Use this for initialization
	void Start () {
        RenderSettings.fogMode = FogMode.Exponential;
        RenderSettings.fogColor = new Color(0.549f, 0.596f, 0.62f);
        RenderSettings.fogDensity = 0.004f; 
        Destroy(this);
    }
}
