/*
 * When the lookat object comes within kill_player_distance, shows the blood objects, flags a hit
 * while lives remain, and drives shake floats on cam_animator for two seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class target_NEAR_REX : MonoBehaviour {

	public GameObject blood;
	public GameObject blood_corners;

	public GameObject lookat;
	Vector3 direction;
	float distance;
	public float kill_player_distance = 5f;

	public float freq_side = 2f;
	public Animator cam_animator;
	float counter;


	bool hit;

	bool detect_again;

	// Use this for initialization

	void Start () {

	}

	// Update is called once per frame

	void Update () {

		direction = lookat.transform.position - transform.position;
		distance = direction.magnitude;

		if (hit) {

			counter += Time.deltaTime;

			if (counter < 2f) {
				hit = true;

				// First 0.6 s: strong shake with freq_side falling a quarter per second, e.g. 2 to
				// 1.85; it is never restored, so later hits start lower.
				if (counter > 0.6f) {

					cam_animator.SetFloat ("freq", 0.7f);
					cam_animator.SetFloat ("freq_side", 0.3f);

				} else {

					cam_animator.SetFloat ("freq", 2.2f);
					cam_animator.SetFloat ("freq_side", freq_side);

					if (freq_side > 0.1f) {

						freq_side -= Time.deltaTime / 4f;
					}
				}

			} else {

				// Clearing here lets the check below retrigger in the same frame if the player is
				// still close.
				hit = false;
				counter = 0;
			}


		}

		if (!hit && distance < kill_player_distance) {

			hit = true;

			blood.SetActive (true);
			blood_corners.SetActive (true); // The corners of the screen turn red...

		
			if (stage_manager.lives_n > 0) {

				blood_corner_on.player_been_hit = true;
			}
		}

	}
}
