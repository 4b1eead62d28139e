/*
 * Shows a marker in front of an animal that shrinks and blinks. OnEnable activates the animal
 * target and reruns Start, which resets size and timer; OnDisable hides the target and restores
 * the scale Start saved. LateUpdate places the marker, shrinks it, then blinks the target_rota
 * sprite before holding it opaque.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Target_REX : MonoBehaviour {

	Transform kill_enemy_by_contact;

	
	public Animator kill_by_contact_base_anim;
	public Animator kill_by_contact_anim;

	public GameObject blood; // sometimes you want a special kind of blood just for this animal
	public GameObject blood_corners; // All animals could have more spacific blood corners

	public GameObject lookat;
	public Transform target;

	float scaler;
	float start_counter;
	public float shoot_distance = 40f;
	public float kill_player_distance = 5f;
	bool collide_on;
	private SpriteRenderer spriteRenderer;
	public AudioClip target_set;

	public float target_final_size = 0.3f;
	float base_final_size;
	public float target_distance_to_camera = 10f;
	Color A = Color.white;

	float distance_size_corrector;
	float blink;
	bool blink_on;
	bool blink_off;

	Vector3 origsize;

	public SpriteRenderer target_rota;

	void Awake () {
		base_final_size = target_final_size;
	}

	// Use this for initialization
	void Start () {

		origsize = this.transform.localScale;


		A.a = 1f;
		// The blink alpha goes to the assigned target_rota renderer, not to one found on this
		// object.
		spriteRenderer = target_rota;


		Vector3 direction = lookat.transform.position - target.transform.position;
		float distance = direction.magnitude;

		// Far animals get a larger marker, 0.3 becomes 0.4, counted from the set size on every enable.
		target_final_size = base_final_size;
		if (distance > 35f) {
		
			target_final_size += 0.1f;
		}

		start_counter = 0f;
	}

	void OnEnable()
	{
		target.gameObject.SetActive (true);
		Start ();
	}


	void OnDisable()
	{
		target.gameObject.SetActive (false);
		this.transform.localScale = origsize;
	}

	// Update is called once per frame
	void LateUpdate () {

		transform.position = Vector3.MoveTowards (target.transform.position, lookat.transform.position, target_distance_to_camera);
		transform.LookAt (transform.position + lookat.transform.rotation * Vector3.forward, lookat.transform.rotation * Vector3.up);  
		scaler = Time.deltaTime * 2f;
		// Shrinks 2 units per second, so from scale 1 it reaches 0.3 in about 0.35 s; the else
		// snaps to the exact size once a step undershoots.
		if (transform.localScale.x > target_final_size) {
			transform.localScale -= new Vector3 (scaler, scaler, scaler);
		}

		else
		{





			transform.localScale = new Vector3 (target_final_size, target_final_size, target_final_size);
		}

		start_counter += Time.deltaTime;
		if (start_counter > 0.07f) {
			blink += Time.deltaTime *4;

		}

		// Runs after the blink increment, so from 0.8 s blink stays at 0 and the marker stays
		// opaque.
		if (start_counter > 0.8f) {
			blink = 0;
			A.a = 1f;
		}

		if (blink_on && blink > 0.175f) {
			blink = 0;
			blink_on = false;
			A.a = 0;
		}

		// The branch above zeroes blink, so this one cannot flip the state back in the same frame;
		// each toggle needs 0.175/4, about 0.044 s.
		if (!blink_on && blink > 0.175f) {
			blink = 0;
			blink_on = true;
			A.a = 1f;
		}

		spriteRenderer.color = A;
	}
}
