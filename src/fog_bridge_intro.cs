/*
 * Sets exponential-squared fog with a fixed colour and density 0.008 in Start, then destroys this
 * component so the settings are written once.
 */
using UnityEngine;

public class fog_bridge_intro : MonoBehaviour {

	// Use this for initialization
	void Start () {
        RenderSettings.fogMode = FogMode.ExponentialSquared;
        RenderSettings.fogColor = new Color(0.449f, 0.496f, 0.531f);
        RenderSettings.fogDensity = 0.008f;
        Destroy(this);
    }
}
