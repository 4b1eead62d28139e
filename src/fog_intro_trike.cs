/*
 * Sets exponential fog at density 0.02, plus fixed fog and ambient colours, on the first Update,
 * then destroys this component so the settings are written once.
 */
using UnityEngine;

public class fog_intro_trike : MonoBehaviour {

	// Update is called once per frame
	void Update () {
        RenderSettings.fogMode = FogMode.Exponential;
        RenderSettings.fogDensity = 0.02f;
        RenderSettings.fogColor = new Color(0.618f, 0.661f, 0.695f);
        RenderSettings.ambientLight = new Color(0.471f, 0.576f, 0.722f);
        Destroy(this);
    }
}
