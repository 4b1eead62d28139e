/*
 * Fades a black sprite to opaque while muting global audio, and activates fadex_game_in partway
 * through. After three seconds it adds one to stage_manager.estado_static and deactivates the
 * object.
 */
using UnityEngine;

public class Fadex_INTRO_OUT : MonoBehaviour {
    public GameObject fadex_game_in;
    private SpriteRenderer spriteRenderer;
    private float transp;
    private float count_trans;
    private float duracion_disable = 3;
    private Color A = Color.black;
    // Use this for initialization
    void Start () {
        spriteRenderer = GetComponent<SpriteRenderer>();
    }
	
	// Update is called once per frame
	void Update () {
        count_trans += Time.deltaTime;
        A.a = transp;


        spriteRenderer.color = A;
        transp += Time.deltaTime;
        if (AudioListener.volume > 0)
        {
            AudioListener.volume -= Time.deltaTime;
        }
        // Alpha climbs one unit per second from zero, so after about two seconds fadex_game_in is
        // activated on every frame until the three-second timeout.
        if (transp > 2f)
        {
            fadex_game_in.SetActive(true);
        }

        if (count_trans > duracion_disable)
        {
            count_trans = 0;
            transp = 0f;
            //CARGO EL SIGUIENTE ANTES DE DESACTIVAR ESTO
            stage_manager.estado_static++;
            this.gameObject.SetActive(false);

        }
    }
}
