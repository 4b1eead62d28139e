/*
 * Raises a black sprite's alpha 1.5 units per second from zero, passing 1 after about 0.67
 * seconds, and deactivates the object after 2.5 seconds. Start runs only once, so a later
 * activation continues from the values reset just before deactivation.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Fadex_REX_OUT : MonoBehaviour
{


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
        count_trans += Time.deltaTime;
        A.a = transp;


        spriteRenderer.color = A;
        transp += Time.deltaTime *1.5f;
        if (count_trans > duracion_disable)
        {
            count_trans = 0;
            transp = 0f;

            this.gameObject.SetActive(false);

        }
    }
    private SpriteRenderer spriteRenderer;
    private float transp;
    private float count_trans;
    private float duracion_disable = 2.5f;

    private Color A = Color.black;
}
