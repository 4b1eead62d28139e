/*
 * Fades a black sprite to opaque while lowering global audio, then adds one to
 * stage_manager.estado_static and deactivates the object. OnEnable reruns Start, so each
 * activation starts again from a clear sprite and a zero timer.
 */
using UnityEngine;

public class Fadex_GAME_OUT : MonoBehaviour {

    private SpriteRenderer spriteRenderer;
    private float transp;
    private float count_trans;
    private float duracion_disable = 3;

    private Color A = Color.black;


	// Use this for initialization
	void Start () {
        spriteRenderer = GetComponent<SpriteRenderer>();
        transp = 0f;
        count_trans = 0;
	
	}

    void OnEnable()
    {
        Start();
    }
	
	// Update is called once per frame
	void Update () {
        // The timer runs at half speed, so a duracion_disable of 3 means six real seconds; alpha
        // reaches 1 after two of them.
        count_trans += Time.deltaTime /2f;
        A.a = transp;
        

        spriteRenderer.color = A;
        transp += Time.deltaTime/2f;
        if (AudioListener.volume > 0)
        {
            AudioListener.volume -= Time.deltaTime;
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
