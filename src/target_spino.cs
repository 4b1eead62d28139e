using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Marker variant with no sprite renderer or sound; its alpha is computed but never applied.
/// </summary>
public class target_spino : MonoBehaviour {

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
	public AudioClip target_set;

	public float target_final_size = 0.3f;
	public float target_distance_to_camera = 10f;
	Color A = Color.white;

	Vector3 direction;
	float distance;

	bool yamuerto = true;

	float corrige_distancia = 1f;
	GameObject instantiate_blood;
	float visibility_counter;
	float ajuste_distancia;

	// Use this for initialization
	void Start () {


		A.a = 0f;
	}

	// Update is called once per frame
	void LateUpdate () {

		direction = lookat.transform.position - target.transform.position;
		distance = direction.magnitude;

		//--------------------------------------------------- target kills player

		if (yamuerto && distance < kill_player_distance) {

			// A jumping animal takes the other branch with the jump death.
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


		if (distance < 8.8f) { // distance from target to camera
			A.a -= Time.deltaTime * 5f;

		}


		if (launch_sound) { // to know when the target is set, wait...

			if (distance < shoot_distance)
			{
				appear = true;
				collide_on = true;



				if (collide_on) {

					// Unlike the other markers, the target object is not switched on here.
					kill_by_contact_base_anim.GetComponent<Collider> ().enabled = false;

					collide_on = false;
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
		// After three seconds the alpha value fades at 5 per second.
		if (visibility_counter > 3f) {

			A.a -= Time.deltaTime * 5f;

		}

		//--------------------------------------------------------------------------- distance fix for each tipe of target


		transform.position = Vector3.MoveTowards (target.transform.position, lookat.transform.position, target_distance_to_camera);
		transform.LookAt (transform.position + lookat.transform.rotation * Vector3.forward, lookat.transform.rotation * Vector3.up);
		if (transform.localScale.x > target_final_size) {
			transform.localScale -= new Vector3 (scaler, scaler, scaler);
			// scaler is set after use, so the first shrink step is zero.
			scaler = Time.deltaTime * 5f;
		}

		else
		{
			if (distance < 10f) {

				// The factor grows each frame under 10 units.
				corrige_distancia +=  1f / distance / 20f;

			}

			// Example: distance 20 and final size 0.3 give 0.25.
			ajuste_distancia = target_final_size - (1f / ((distance * corrige_distancia)));
			transform.localScale = new Vector3 (ajuste_distancia, ajuste_distancia, ajuste_distancia);
		}

		start_counter += Time.deltaTime;
		if (start_counter < 0.45f) {
			A.a += Time.deltaTime * 5f;
		}

		if (start_counter > 0.45f) {
			// The alpha is updated but never assigned to a renderer.
			A.a -= Time.deltaTime * (target_distance_to_camera/10f);
		}
	}
}
