/*
 * Drives two effects through static flags set by other code: REX_PLOSION loops the hit sound while
 * repeatedly sending "energia" to rex, and REX_GLOW fades health_glow's alpha from 1 to 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class rex_glow : MonoBehaviour {

	public GameObject rex;
	public SpriteRenderer health_glow;
	AudioSource hit_audio;

	public static bool REX_GLOW;

	public static bool REX_PLOSION;
	bool rexplo;
	float rexplo_counter;
	float hit_rex_counter = 1f;

	Color B = Color.white;

	int rexplo_energy = 12;
	bool soundoff = true;



	void Start() {

		hit_audio = health_glow.gameObject.GetComponent<AudioSource> ();

	}

	void Rex_hit () {

		// Restarting the counter at 1 makes the next glow begin fully opaque.
		hit_rex_counter = 1;
		health_glow.gameObject.GetComponent<AudioSource> ().Play ();
		

	}






	void Update () {


		if (REX_PLOSION) {
			if (soundoff) {
				hit_audio.loop = true;
				hit_audio.Play ();
				soundoff = false;
			}
			rexplo_counter += Time.deltaTime;
			// One tick every 0.12 s; with rexplo_energy starting at 12 this sends twelve messages
			// over about 1.44 s, then stops the loop.
			if (rexplo_counter > .12f) {

				rexplo_counter = 0;
				rexplo_energy--;
				rex.SendMessage ("energia");

				if (rexplo_energy <= 0) {
					hit_audio.loop = false;
					REX_PLOSION = false;
				}

			}
		}


		if (REX_GLOW) {
			

			B.a = hit_rex_counter;
			// Losing 8 alpha per second, a glow lasts about 0.125 s before the flag clears.
			hit_rex_counter -= Time.deltaTime*8;
			if (hit_rex_counter <= 0) {
				hit_rex_counter = 1;
				B.a = 0;
				health_glow.color = B;
				REX_GLOW = false;
			}

			health_glow.color = B;

		}
			
			

	}




}
