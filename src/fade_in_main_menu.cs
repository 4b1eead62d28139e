/*
 * Fades a UI Image from black to transparent over two seconds while bringing global audio to full
 * volume within half a second. It then deactivates the black object and destroys this component.
 */
using UnityEngine;
using UnityEngine.UI;

public class fade_in_main_menu : MonoBehaviour {

    public Image fade;
    public GameObject black;
    private float fade_alpha = 1;

	// Use this for initialization
	void Start () {
        fade.gameObject.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
        if (AudioListener.volume < 1f)
        {
            AudioListener.volume += Time.deltaTime*2f;
        }

        fade_alpha -= Time.deltaTime / 2f;

        fade.color = new Color(0, 0, 0, fade_alpha);

        if (fade_alpha < 0)
        {
            black.SetActive(false);
            Destroy(this);
        }
        
	}
}
