/*
 * Fades a black sprite overlay from opaque to clear while raising global audio, and deactivates
 * the object after 3.5 seconds, resetting its timer and alpha first.
 */
using UnityEngine;

public class Fadex_INTRO_IN : MonoBehaviour {

	// Use this for initialization
	void Start () {
        spriteRenderer = GetComponent<SpriteRenderer>();


    }
    public float fadeSpeed = 1.0f;
    private float duracion_disable = 3.5f;
    private SpriteRenderer spriteRenderer;
    private Color A = Color.black;
    private float transp = 1f;
    private float count_trans = 0;
    

    // Update is called once per frame
    void Update()
    {

        count_trans += Time.deltaTime;
            A.a = transp;

            spriteRenderer.color = A;
            // With fadeSpeed 1, alpha reaches zero after one second and keeps falling for the
            // remaining 2.5.
            transp -= fadeSpeed * Time.deltaTime;
        if (AudioListener.volume < 1f)
        {
            
            // This adds one unit per second, so audio goes from silence to full volume in one
            // second.
            AudioListener.volume += Time.deltaTime;
        }
            if (count_trans > duracion_disable)
            {
                count_trans = 0;
                transp = 1f;
                this.gameObject.SetActive(false);
            }
    }
}
