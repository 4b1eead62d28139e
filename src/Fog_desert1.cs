/*
 * Applies exponential-squared fog at density 0.011, plus fixed fog and ambient colours, on the
 * first Update, then destroys this component so the settings are written once.
 */
using UnityEngine;

public class Fog_desert1 : MonoBehaviour {

	// Update is called once per frame
	void Update () {
        RenderSettings.fogMode = FogMode.ExponentialSquared;
        RenderSettings.fogDensity = 0.011f;
        RenderSettings.fogColor = new Color(0.518f, 0.588f, 0.631f);
        RenderSettings.ambientLight = new Color(0.596f, 0.729f, 0.918f);
        Destroy(this);
    }
}
