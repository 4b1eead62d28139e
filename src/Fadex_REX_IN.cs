/*
 * Fades a black sprite from opaque toward clear and deactivates the object after three seconds.
 * OnEnable reruns Start, so each activation begins again at alpha 1.6.
 */
using UnityEngine;

public class Fadex_REX_IN : MonoBehaviour {
    // Use this for initialization
    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        // Falling 0.5 per second from 1.6, alpha drops below 1 after 1.2 seconds and is 0.1 when
        // the three-second timeout deactivates the object.
        transp = 1.6f;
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
        transp -= 0.5f * Time.deltaTime;


        if (count_trans > duracion_disable)
        {
            count_trans = 0;
            transp = 1f;
            this.gameObject.SetActive(false);
            
        }
    }
    private SpriteRenderer spriteRenderer;
    private float transp = 1f;
    private float count_trans;
    private float duracion_disable = 3f;

    private Color A = Color.black;
}
