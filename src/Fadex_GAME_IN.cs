/*
 * On each enable, resets to opaque black and recenters the Cardboard view. It then fades the
 * sprite, raises the global listener volume, and disables itself after three seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class Fadex_GAME_IN : MonoBehaviour {
    
    SpriteRenderer spriteRenderer;
    float count_trans = 0;
    float duracion_disable = 3.0f;

    public GameObject fadex_out;
    public float fadeSpeed = 1.0f;
    Color A = Color.black;
    float transp = 1.0f;


    // Use this for initialization
    void Start () {
        spriteRenderer= GetComponent<SpriteRenderer>();
        transp = 1.0f;
        count_trans = 0.0f;
        
        Cardboard.SDK.Recenter();

    }

    void OnEnable()
    {
        // Calling Start here resets the fade whenever the object is re-enabled.
        Start();
    }
    
    // Update is called once per frame
    void Update()
    {
       
        // fadex_out is hidden once a frame has lowered the alpha below 1.
        if (transp < 1)
            fadex_out.SetActive(false);

        count_trans += Time.deltaTime;
        A.a = transp;
        spriteRenderer.color = A;
        transp -= fadeSpeed * Time.deltaTime;

        if (AudioListener.volume < 1.0f)
            AudioListener.volume = AudioListener.volume + Time.deltaTime;

        if (count_trans > duracion_disable)
        {
            count_trans = 0.0f;
            transp = 1.0f;
            this.gameObject.SetActive(false);
        }
    }

}
