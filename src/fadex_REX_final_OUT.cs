/*
 * Raises a black sprite's alpha 1.1 per second from zero while lowering global audio 0.8 per
 * second, and nothing ends the fade. The sprite reaches alpha 1 after about 0.9 seconds, and audio
 * is silent after 1.25 seconds.
 */
using UnityEngine;

public class fadex_REX_final_OUT : MonoBehaviour {
    // Use this for initialization
    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        transp = 0f;
        count_trans = 0;


    }

    // Update is called once per frame
    void Update()
    {
        count_trans += Time.deltaTime / 1f;
        A.a = transp;


        spriteRenderer.color = A;
        transp += Time.deltaTime  * 1.1f;
        if (AudioListener.volume > 0f)
        {
            AudioListener.volume -= Time.deltaTime * 0.8f;
        }

    }
    private SpriteRenderer spriteRenderer;
    private float transp;
    private float count_trans;
    private Color A = Color.black;
}
