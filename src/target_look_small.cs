using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Marker variant with a fixed final size, a fade from 25 units and a shorter visible time.
/// </summary>
public class target_look_small : MonoBehaviour {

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
	bool launch_sound = true;
	bool appear;
	bool collide_on;
	private SpriteRenderer spriteRenderer;


	public float target_final_size = 0.3f;
	public float target_distance_to_camera = 10f;
	Color A = Color.white;
	public AudioClip target_set;
	AudioSource target_appear;

	Vector3 direction;
	float distance;

	bool yamuerto = true;
	GameObject instantiate_blood;
	float visibility_counter;

	void Start () {


		A.a = 0f;
		spriteRenderer = GetComponent<SpriteRenderer> ();
		target_appear = GetComponent<AudioSource> ();
	}

	void LateUpdate () {

		direction = lookat.transform.position - target.transform.position;
		distance = direction.magnitude;

		//--------------------------------------------------- target kills player

		if (yamuerto && distance < kill_player_distance) {

			// A jumping animal takes the other branch and keeps its jump death.
			if (!kill_by_contact_anim.GetBool ("die") && !kill_by_contact_anim.GetBool ("die_two") && !kill_by_contact_anim.GetBool("jump")) {
				kill_by_contact_anim.SetBool ("die_two", false);
				yamuerto = false;
				InstantiateBlood ();
				blood_corners.SetActive (true); // The corners of the screen turn red...
				//-----
				kill_by_contact_anim.SetBool ("die", true);

				kill_by_contact_base_anim.speed = 0; // in case velocity was higher than 1... this script sets the SPEED to 0 in all targets of all dinos included PREDATOR special animation.

				kill_by_contact_base_anim.SendMessage ("die");

				if (stage_manager.lives_n > 0) {

					blood_corner_on.player_been_hit = true;
				}
			} 
			else 
			{
				// This branch sends no death message, only die_jump plus the freeze.
				kill_by_contact_anim.SetBool ("die_jump", true);

				yamuerto = false;
				InstantiateBlood ();
				blood_corners.SetActive (true); // The corners of the screen turn red...

				kill_by_contact_base_anim.speed = 0; // in case velocity was higher than 1... this script sets the SPEED to 0 in all targets of all dinos included PREDATOR special animation.

				if (stage_manager.lives_n > 0) {

					blood_corner_on.player_been_hit = true;
				}
			}
		}

		// Fades much earlier than other markers, starting inside 25 units.
		if (distance < 25f) { // distance from target to camera
			A.a -= Time.deltaTime * 5f;

		}


		if (launch_sound) { // to know when the target is set, wait...

			if (distance < shoot_distance)
			{
				appear = true;
				collide_on = true;

				if (collide_on) {

					kill_by_contact_base_anim.GetComponent<Collider> ().enabled = false;
					target.gameObject.SetActive (true);

					collide_on = false;
				}

				// Always true here, so the sound plays once on first entering range.
				if (launch_sound) {
					target_appear.Play ();
				}

				launch_sound = false;
			}
		}

		if (appear) {

			Appear ();
		}
	}

	void InstantiateBlood()
	{
		instantiate_blood = Instantiate (this.blood, this.blood.transform.position, this.blood.transform.rotation); // INLCUDE BLOOD SO IT CAN BE FIXED FOR EACH ANIMAL.

		instantiate_blood.SetActive (true);
		instantiate_blood.transform.parent = lookat.transform;
		Destroy (instantiate_blood, 0.4f);
	}





	void Appear(){



		visibility_counter += Time.deltaTime;
		// Fades after two seconds rather than three.
		if (visibility_counter > 2f) {

			A.a -= Time.deltaTime * 5f;

		}



		//--------------------------------------------------------------------------- distance fix for each tipe of target


		transform.position = Vector3.MoveTowards (target.transform.position, lookat.transform.position, target_distance_to_camera);
		transform.LookAt (transform.position + lookat.transform.rotation * Vector3.forward, lookat.transform.rotation * Vector3.up);
		if (transform.localScale.x > target_final_size) {
			transform.localScale -= new Vector3 (scaler, scaler, scaler);
			// Shrinks slowly, half a unit of scale per second; set after use, so the first step is
			// zero.
			scaler = Time.deltaTime /2f;
		}

		else
		{

			// Snaps to exactly the final size once reached, with no distance correction.
			transform.localScale = new Vector3 (target_final_size, target_final_size, target_final_size);
		}

		start_counter += Time.deltaTime;
		if (start_counter < 0.45f) {
			A.a += Time.deltaTime * 5f;
		}

		if (start_counter > 0.45f) {
			// With the default 10 this fades at 1 alpha per second.
			A.a -= Time.deltaTime * (target_distance_to_camera/10f);
		}

		spriteRenderer.color = A;
	}
}
