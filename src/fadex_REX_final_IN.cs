/*
 * On each activation, calls Recenter on the Cardboard SDK, deactivates music_off and activates
 * music_on. It then fades a black sprite down while raising global audio, and deactivates the
 * object after 2.5 seconds.
 */
using UnityEngine;

public class fadex_REX_final_IN : MonoBehaviour {
    public float fadeSpeed = 1.0f;
    private float duracion_disable = 2.5f;
    private SpriteRenderer spriteRenderer;
    private Color A = Color.black;
    /// <summary>
    /// Alpha starts at 1.3 only on the first activation; Start does not reset it, so later
    /// activations begin from the 1 set before deactivation.
    /// </summary>
    private float transp = 1.3f;
    private float count_trans = 0;
    public GameObject music_off;
    public GameObject music_on;
    // Use this for initialization
    void Start () {
        Cardboard.SDK.Recenter();
        music_off.SetActive(false);
        music_on.SetActive(true);
        spriteRenderer = GetComponent<SpriteRenderer>();
        count_trans = 0;
    }

    void OnEnable()
    {
        Start();
    }

    // Update is called once per frame
    void Update()
    {

        count_trans += Time.deltaTime;
        A.a = transp;

        spriteRenderer.color = A;
        // Falling 0.6 per second from 1.3, alpha drops below 1 after half a second and is about
        // -0.2 at the timeout.
        transp -= Time.deltaTime*0.6f;
        if (AudioListener.volume < 1f)
        {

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
