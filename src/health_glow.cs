/*
 * Flashes this sprite and fades it out, then hides the object. The alpha starts at 0.70 and falls
 * by 4 per second, so the glow lasts about 0.175 s. The counter is reset before the object
 * deactivates, so each reactivation replays the full fade.
 */
using UnityEngine;

using UnityEngine.SceneManagement;

public class health_glow: MonoBehaviour {

	SpriteRenderer h_glow;


	float hit_rex_counter = 0.70f;

	Color B = Color.white;



	// Use this for initialization

	void Start () {
		h_glow= GetComponent<SpriteRenderer>();

	}

	// Update is called once per frame

	void Update () {

		B.a = hit_rex_counter;

		hit_rex_counter -= Time.deltaTime * 4;

		if (hit_rex_counter <= 0) {

			// The fully transparent color is applied before deactivation, so the sprite does not
			// keep its last partial alpha when it is shown again.
			hit_rex_counter=0.70f; B.a = 0; h_glow.color = B; gameObject.SetActive (false);
				
		}

		h_glow.color = B;

	}



}
