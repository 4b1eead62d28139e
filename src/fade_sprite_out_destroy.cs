/*
 * Mutes global audio in Start and raises it back to full over two seconds. Meanwhile a black
 * sprite stays opaque until the timer passes start_fading, then fades out, and the object is
 * deactivated at zero alpha.
 */
using UnityEngine;

public class fade_sprite_out_destroy : MonoBehaviour {
    public float fadeSpeed = 1.0f;
    private float trans = 1f;
    /// <summary>
    /// The timer starts at 1, so with the default start_fading of 1.5 the fade begins after half a
    /// second; at fadeSpeed 1 it then takes five seconds.
    /// </summary>
    private float count_trans = 1;
    private SpriteRenderer spriteRenderer;
    private Color A = Color.black;
    public float start_fading = 1.5f;
    // Use this for initialization
    void Start()
    {
        AudioListener.volume = 0;
        A.a = 1f;
        spriteRenderer = GetComponent<SpriteRenderer>();
     }

    // Update is called once per frame
    void Update()
    {

        count_trans += Time.deltaTime;
        A.a = trans;

        if (AudioListener.volume < 1f)
        {
            AudioListener.volume += Time.deltaTime / 2f;
        }

        spriteRenderer.color = A;
        if (trans > 0f && count_trans > start_fading)
        {
            trans -= fadeSpeed * Time.deltaTime / 5f;
        }
        if(trans <= 0f)
        {
            this.gameObject.SetActive(false);
        }

    }
}
