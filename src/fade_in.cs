/*
 * Fades a black sprite overlay from opaque to clear while raising two audio sources toward their
 * own ceilings. Once duracion_disable seconds have passed, it resets the alpha and timer and
 * deactivates the object, so a later activation replays the fade from black.
 */
using UnityEngine;

public class fade_in : MonoBehaviour {
    public float fadeSpeed = 1.0f;
    public float duracion_disable;
    private SpriteRenderer spriteRenderer;
    public AudioSource sfx;
    public AudioSource waterfall;
    private Color A = Color.black;
    private float transp = 1f;
    private float count_trans=0;
    private float sfx_maxvol = 0.3f;
    private float waterfall_maxvol = 0.7f;
	
    // Use this for initialization
	void Start () {
        spriteRenderer = GetComponent<SpriteRenderer>();
	}

    // Update is called once per frame
    void Update()
    {
        
            count_trans += Time.deltaTime;
            A.a = transp;

            spriteRenderer.color = A;
            transp -= fadeSpeed * Time.deltaTime;

            if (sfx.volume < sfx_maxvol)
            {
                // Both sources rise 0.1 per second, so from silence sfx reaches 0.3 in about three
                // seconds and waterfall reaches 0.7 in about seven; if duracion_disable is
                // shorter, each ramp stops where it is.
                sfx.volume += Time.deltaTime/10f;
            }
        if(waterfall.volume < waterfall_maxvol)
        {
            waterfall.volume += Time.deltaTime/10f;
        }
            if (count_trans > duracion_disable)
            {
                count_trans = 0;
                transp = 1f;
                this.gameObject.SetActive(false);
            }
    }
}
