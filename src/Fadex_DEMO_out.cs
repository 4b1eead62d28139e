/*
 * Fades a black sprite in over the view while turning down global audio, then loads the
 * MAIN_MENU_VR scene. The timer and the alpha both advance at half real time, so alpha reaches 1
 * after two seconds and the timer passes 3 after six.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Fadex_DEMO_out : MonoBehaviour {
    private SpriteRenderer spriteRenderer;
    private float transp;
    private float count_trans;
    private float duracion_disable = 3;
    private Color A = Color.black;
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
        count_trans += Time.deltaTime / 2f;
        A.a = transp;


        spriteRenderer.color = A;
        transp += Time.deltaTime / 2f;
        if (AudioListener.volume > 0)
        {
            // The volume drops one unit per second, so full volume becomes silent after one
            // second.
            AudioListener.volume -= Time.deltaTime;
        }
        if (count_trans > duracion_disable)
        {
            count_trans = 0;
            transp = 0f;
            this.gameObject.SetActive(false);

            SceneManager.LoadScene("MAIN_MENU_VR");


        }
    }
}
