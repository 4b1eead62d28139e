/*
 * Swaps a black sprite overlay between a fade from black and a fade back to black on alternate
 * activations, raising a sound source's volume during the first and lowering it during the second.
 * Each phase lasts duracion_disable seconds, then flips the phase flags, resets the alpha and
 * deactivates the object, so the next phase runs only when the object is activated again.
 */
using UnityEngine;

public class Fade_i_no_waterfall : MonoBehaviour
{
    public float fadeSpeed = 1.0f;
    public float duracion_disable;
    private SpriteRenderer spriteRenderer;
    private Color A = Color.black;
    /// <summary>
    /// This is static, so every instance of this component shares one alpha value.
    /// </summary>
    public static float transp2 = 1f;
    private float count_trans = 0;
    public AudioSource sfx;
    private float sfx_maxvol = 0.3f;
    private bool fade_in_on = true;
    private bool fade_out_on = false;


    // Use this for initialization
    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
    }
    // Update is called once per frame
    void Update()
    {
        if (fade_in_on)
            Fadein();

        if (fade_out_on)
            Fadeout();
    }

    void Fadein()
    {
        count_trans += Time.deltaTime;
        A.a = transp2;

        spriteRenderer.color = A;
        // Alpha is not clamped here: with fadeSpeed 1 it reaches zero after one second, and the
        // phase keeps running until duracion_disable has passed.
        transp2 -= fadeSpeed * Time.deltaTime;

        if (sfx.volume < sfx_maxvol)
        {
            // The volume rises 0.2 per second while it is below 0.3, so from silence it gets there
            // in about 1.5 seconds.
            sfx.volume += Time.deltaTime / 5f;
        }
        if (count_trans > duracion_disable)
        {
            fade_in_on = false;
            fade_out_on = true;
            count_trans = 0;
            // The next activation runs the fade-out, which starts again from clear.
            transp2 = 0f;
            this.gameObject.SetActive(false);
        }
    }
    void Fadeout()
    {
        count_trans += Time.deltaTime;
        A.a = transp2;

        spriteRenderer.color = A;
        transp2 += fadeSpeed * Time.deltaTime;
        
        if (sfx.volume > 0)
        {
            // The volume falls about 0.33 per second, so from 0.3 it is silent in under a second.
            sfx.volume -= Time.deltaTime / 3f;
        }
        if (count_trans > duracion_disable)
        {
            fade_out_on = false;
            fade_in_on = true;
            count_trans = 0;
            // The next activation runs the fade-in again, starting from full black.
            transp2 = 1f;
            this.gameObject.SetActive(false);
        }
    }
}
