using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


/// <summary>
/// Aiming marker for one animal: kept between the animal and the camera, faded in with a sound once
/// in range, shrunk as the animal nears, and the contact hit on the player is triggered from here.
/// </summary>
public class target_look_at : MonoBehaviour {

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

	float corrige_distancia = 1f;
	GameObject instantiate_blood;
	float visibility_counter;
	float ajuste_distancia;

	float dissapear_distance = 8.8f;


	float suma_distance = 5f;

	bool sound_off;

	void Start () {

		if (!start_manager.VR_MODE) {

			// Outside VR the marker is 1.5 times larger, so a 0.4 scale becomes 0.6.
			target.localScale = target.localScale*1.5f;
		}

		spriteRenderer = GetComponent<SpriteRenderer> ();

		// The animator named "ptera_flight" skips this setup and gets no extra show distance.
		if (kill_by_contact_anim.name != "ptera_flight") {

			target.gameObject.SetActive (true);
			kill_by_contact_base_anim.GetComponent<Collider> ().enabled = false;

			if (!start_manager.VR_MODE) {
				// The hide-targets setting lives under a separate key for 3D and for VR; hidden
				// markers also stay silent.
				if (PlayerPrefs.GetInt ("hide_targets3d") == 1) {
					spriteRenderer.enabled = false;
					sound_off = true;
				}
			} 
			else
			{
				if (PlayerPrefs.GetInt ("hide_targets") == 1) {
					spriteRenderer.enabled = false;
					sound_off = true;
				}
			}
		}

		else
		{
			// With zero extra, this animal's marker appears only within shoot_distance itself.
			suma_distance = 0f;
		}

		// This animal starts fading its marker at 12 units instead of 8.8.
		if (kill_by_contact_anim.name == "PT_LOW") {
			dissapear_distance = 12f;
		}

		// Starts fully transparent; Appear raises alpha over the first 0.45 seconds.
		A.a = 0f;
		target_appear = GetComponent<AudioSource> ();
	}

	void LateUpdate () {

		direction = lookat.transform.position - target.transform.position;
		distance = direction.magnitude;

		//--------------------------------------------------- target kills player

		if (yamuerto && distance < kill_player_distance) {

			if (!kill_by_contact_anim.GetBool ("die") && !kill_by_contact_anim.GetBool ("die_two")) {
				// Cleared before anything else so the hit on the player happens once per animal.
				yamuerto = false;
				InstantiateBlood ();
				blood_corners.SetActive (true); // The corners of the screen turn red...
				//-----
				kill_by_contact_anim.SetBool ("die", true);

				// Freezing the base animator stops movement, so the animal stays beyond the
				// contact range.
				kill_by_contact_base_anim.speed = 0; // in case velocity was higher than 1... this script sets the SPEED to 0 in all targets of all dinos included PREDATOR special animation.

				kill_by_contact_base_anim.SendMessage ("die");

				// A hit is flagged only while lives remain, so the count is never pushed below
				// zero from here.
				if (stage_manager.lives_n > 0) {

					blood_corner_on.player_been_hit = true;
				}
			} 
			else 
			{
				// The animal is already dying, so no new die state or message is sent, but the
				// player is still hit.
				yamuerto = false;
				InstantiateBlood ();
				blood_corners.SetActive (true); // The corners of the screen turn red...
		

				kill_by_contact_base_anim.speed = 0; // in case velocity was higher than 1... this script sets the SPEED to 0 in all targets of all dinos included PREDATOR special animation.

				if (stage_manager.lives_n > 0) {

					blood_corner_on.player_been_hit = true;
				}
			}
		}

		// Close animals fade their marker at 5 alpha per second, on top of the fade in Appear.
		if (distance < dissapear_distance) { // distance from target to camera
			A.a -= Time.deltaTime * 5f;
		}

		if (launch_sound) { // to know when the target is set, wait...

			// Example: shoot_distance 40 plus 5 shows the marker at 45 units for most animals.
			if (distance < (shoot_distance + suma_distance))
			{
				// appear stays true from here on, so Appear runs every frame afterwards.
				appear = true;
				collide_on = true;

				if (collide_on) {

					kill_by_contact_base_anim.GetComponent<Collider> ().enabled = false;
					target.gameObject.SetActive (true);

					collide_on = false;
				}

				if (launch_sound && !sound_off) {
					target_appear.Play ();
				}

				// Clearing this flag makes the range check, collider change and sound run only
				// once.
				launch_sound = false;
			}
		}

		if (appear) {

			Appear ();
		}
	}

	/// <summary>
	/// Copies the per-animal blood prefab, attaches it to the camera object so it follows the view,
	/// and removes it after 0.4 seconds.
	/// </summary>
	void InstantiateBlood()
	{
		instantiate_blood = Instantiate (this.blood, this.blood.transform.position, this.blood.transform.rotation); // INLCUDE BLOOD SO IT CAN BE FIXED FOR EACH ANIMAL.

		instantiate_blood.SetActive (true);
		instantiate_blood.transform.parent = lookat.transform;
		Destroy (instantiate_blood, 0.4f);
	}





	/// <summary>
	/// Places, turns, scales and fades the marker each frame once the animal is in range.
	/// </summary>
	void Appear(){



		visibility_counter += Time.deltaTime;
		// After three seconds visible the marker fades out at 5 alpha per second.
		if (visibility_counter > 3f) {

			A.a -= Time.deltaTime * 5f;

		}



		//--------------------------------------------------------------------------- distance fix for each tipe of target


		transform.position = Vector3.MoveTowards (target.transform.position, lookat.transform.position, target_distance_to_camera);
		// Uses the camera's own orientation rather than its position, so the sprite stays parallel
		// to the view plane.
		transform.LookAt (transform.position + lookat.transform.rotation * Vector3.forward, lookat.transform.rotation * Vector3.up);  
		if (transform.localScale.x > target_final_size) {
			transform.localScale -= new Vector3 (scaler, scaler, scaler);
			// scaler is set after it is used, so the first shrink step is zero.
			scaler = Time.deltaTime * 5f;
		}

		else
		{
			if (distance < 10f) {
			
				// Grows each frame under 10 units, making the marker shrink faster as the animal
				// closes in.
				corrige_distancia +=  1f / distance / 20f;

			}

			// Example: distance 20, factor 1, final size 0.3 gives 0.3 minus 0.05, a scale of
			// 0.25.
			ajuste_distancia = target_final_size - (1f / ((distance * corrige_distancia)));
			transform.localScale = new Vector3 (ajuste_distancia, ajuste_distancia, ajuste_distancia);
		}

		start_counter += Time.deltaTime;
		if (start_counter < 0.45f) {
			A.a += Time.deltaTime * 5f;
		}

		// At exactly 0.45 seconds neither branch runs for that frame.
		if (start_counter > 0.45f) {
			// With the default distance of 10 this fades at 1 alpha per second.
			A.a -= Time.deltaTime * (target_distance_to_camera/10f);
		}

		spriteRenderer.color = A;
	}
}
