/*
 * Sets exponential-squared fog with a fixed colour and density 0.0045 in Start, then destroys this
 * component so the settings are written once.
 */
using UnityEngine;

public class fog_corridor : MonoBehaviour {

	// Use this for initialization
	void Start () {
        RenderSettings.fogMode = FogMode.ExponentialSquared;
        RenderSettings.fogColor = new Color(0.565f, 0.573f, 0.596f);
        RenderSettings.fogDensity = 0.0045f;
        Destroy(this);
    }
}
