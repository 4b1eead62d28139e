/*
 * Sets linear fog with a fixed colour in Start, then destroys this component.
 */
using UnityEngine;

public class fog_bridge : MonoBehaviour {

	// Use this for initialization
	void Start () {
        RenderSettings.fogMode = FogMode.Linear;
        RenderSettings.fogColor = new Color(0.549f, 0.596f, 0.631f);
        Destroy(this);
    }
}
