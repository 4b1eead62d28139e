using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Hits the player once when this object comes within range, then removes only this component.
/// </summary>
public class Target_Near : MonoBehaviour {

	public GameObject blood;
	public GameObject blood_corners;

	public GameObject lookat;
	Vector3 direction;
	float distance;
	public float kill_player_distance = 5f;

	// Use this for initialization

	void Start () {



	}
	
	// Update is called once per frame


	void Update () {

		direction = lookat.transform.position - transform.position;
		distance = direction.magnitude;

		if (distance < kill_player_distance) {

			blood.SetActive (true);
			blood_corners.SetActive (true); // The corners of the screen turn red...

			if (stage_manager.lives_n > 0) {

				blood_corner_on.player_been_hit = true;
			}

			// Removing the component stops later checks, so the player is hit only once.
			Destroy (this);
		}
	
	}
}
