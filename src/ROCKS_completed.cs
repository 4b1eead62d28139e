/*
 * Fadein lowers the sprite alpha, held in trans, while raising two audio sources toward their
 * caps; Fadeout does the reverse, and Update only accumulates bridge_counter.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ROCKS_completed : MonoBehaviour {

	public SpriteRenderer spriteRenderer ;
	public float trans  ;
	Color A = Color.black;
	float count_trans = 1;
	public float fadeSpeed = 1.0f;

	public AudioSource sfx;
	float sfx_maxvol = 0.2f;
	public AudioSource waterfall;
	float waterfall_maxvol=0.7f;

	float bridge_counter ;
	public float bridge_completed_time = 30;


	void Start () {
		A.a = 1;

	}

	// Update is called once per frame
	void Update () {
		bridge_counter += Time.deltaTime;

	}
	void Fadein () {
		count_trans += Time.deltaTime;



		A.a = trans;



	
		spriteRenderer.color = A;


		// At fadeSpeed 1 trans drops 0.2 per second here but rises 0.5 per second in Fadeout, so
		// fading in takes longer.
		trans -= fadeSpeed * Time.deltaTime/5;
		if (sfx.volume< sfx_maxvol) {
			sfx.volume+= Time.deltaTime/3;

		}

		if (waterfall.volume< waterfall_maxvol) {
			waterfall.volume += Time.deltaTime/3;
		}


	}
		
	void Fadeout () {
		count_trans += Time.deltaTime;



		A.a = trans;



	
		spriteRenderer.color = A;


		trans += fadeSpeed * Time.deltaTime/2;
		if (sfx.volume> 0f) {
			sfx.volume-= Time.deltaTime/3;

		}

		if (waterfall.volume >0f) {
			waterfall.volume -= Time.deltaTime/3;
		}

	}



}
