/*
 * Runs a one-shot-per-press weapon each frame. Update reads the fire inputs, gates shots through
 * several timers and Animator bools on m1, and either plays a dry-fire clip or calls
 * shoot_effects, which casts a ray through shoot. shoot spawns impact effects by tag, freezes the
 * root Animator of a struck target and hands off to been_hit, which messages that root by collider
 * name and raises stage_manager counters. Counted shots beyond msbs_limite_disparos turn on dry
 * fire until the Animator reaches pump_msbs, which clears the count.
 */
using UnityEngine;

public class Weapon_MSBS_as_SG2 : MonoBehaviour {

	Transform pota;
	GameObject poton;
	public Animator dummycam;
	GameObject current_wave;
	public AudioSource sg_shot_pump;


	RaycastHit hit;
	public GameObject hit_crosshair;
	private GameObject hitObject;
	public GameObject target;
	public Animator m1;
	public GameObject muzzle;
	public GameObject muzzle2;
	public GameObject muzzle_impact;
	public GameObject blood_impact;
	int M1_impact_counter;

	GameObject instantiatedObj;
	ParticleSystem SG_impact_PS;
	ParticleSystem blood_impact_PS;

	public static bool shot = false;

	float sg_muzz_fogo_counter;


	public int gun_type;
	/// <summary>
	/// Static, so every instance shares it: 1 while fire is held, back to 0 after a shot, when the
	/// hold lock engages, or on release.
	/// </summary>
	public static int has_shot_sbs;

	bool Trigger_press;
	float shot_counter;
	/// <summary>
	/// Loaded into sg_counter per shot; while sg_counter stays above 0.1 (about 1.0 s at the
	/// default 1.1), the next shot counts toward dry fire.
	/// </summary>
	public float recharge_time = 1.1f;
	/// <summary>
	/// shot_counter is refilled to this on release; holding counts it down, and below 1.3 (0.7 s at
	/// 2) the autofire lock is forced on.
	/// </summary>
	float rafaga = 2f;
	string fire_joy;
	float sg_counter;

	public AudioClip headshot;
	public AudioClip rebote;
	public AudioClip dry_fire;
	bool dryfire;
	float dryfire_conter;
	public GameObject headshot_text;
	private Animator animator_target;
	private AudioSource Ricochet;


	public float estado_loop_counter;
	public float estado_loop_limit = 0.5f;
	public float estado_loop_lapse_limit = 0.3f;


	int msbs_disparos_counter;
	/// <summary>
	/// dryfire is computed before the count rises, so with 5 the sixth counted shot still fires
	/// live and the next one is dry.
	/// </summary>
	public int msbs_limite_disparos = 5;

	float shot_interval;
	public float shot_interval_limit = 0.3f;

	KeyCode keycodeResult;



	public GameObject headtrike;
	ParticleSystem headtrike_impact_PS;
	public GameObject oasis_shot;
	public Animator skull_shot; 
	public GameObject bone_impact_PS;
	public GameObject rock_impact_PS;
	public GameObject spino_blood;

	void Start () {

		SG_impact_PS = muzzle_impact.GetComponent<ParticleSystem> ();
		blood_impact_PS = blood_impact.GetComponent<ParticleSystem> ();
		headtrike_impact_PS = headtrike.GetComponent<ParticleSystem> ();
		fire_joy = PlayerPrefs.GetString ("GAMEPAD_fire");

		shot_counter = 0f;
		// Enum.Parse throws when the stored key name is not a KeyCode member.
		string keyResult = PlayerPrefs.GetString ("KEY_fire");
		keycodeResult = (KeyCode)System.Enum.Parse (typeof(KeyCode), keyResult);


	}

	void Update () {


		shot_interval += Time.deltaTime;

		// Once a shot seeds it above zero it grows each frame, twice as fast during dry fire; from
		// 0.1 with the 0.5 limit, msbs_loop clears after about 0.4 s, or 0.2 s dry.
		if(estado_loop_counter>0){
			
				estado_loop_counter += Time.deltaTime;

			if (dryfire) {
				estado_loop_counter += Time.deltaTime;
			} 

				
		}

		if(estado_loop_counter>estado_loop_limit){
	
			estado_loop_counter = 0;
			m1.SetBool("msbs_loop",false);

		}
			
		if (msbs_disparos_counter>msbs_limite_disparos ) {

			dryfire = true;
		} else dryfire = false;


		// Seeded at 0.12 by shoot_effects; past 0.3 it is pinned at 1.2 each frame, polling until
		// the Animator is in pump_msbs, which clears the count and dry fire.
		if (dryfire_conter > 0.1f) {

			dryfire_conter += Time.deltaTime;

			if (dryfire_conter > 0.3f) {

				dryfire_conter = 1.2f;


				if (m1.GetCurrentAnimatorStateInfo (0).IsName ("pump_msbs")) {

					msbs_disparos_counter = 0;
					dryfire = false;
					dryfire_conter = 0f;
				}
			}


		}
			



		shot_counter -= Time.deltaTime;
		sg_counter -= Time.deltaTime;


		if (Cardboard.SDK.Triggered || Input.GetButton("Mouse 0") || Input.GetAxis(fire_joy)>0.1f || Input.GetKeyDown(keycodeResult)) {

			// The early return also skips rechargeSG, so the muzzle flash timer pauses while down
			// is set.
			if (m1.GetBool ("down")) {
				return;
			}

			has_shot_sbs = 1;
			// autofire stays true after each shot until release, so reading it here allows one
			// shot per press.
			Trigger_press = m1.GetBool ("autofire");



			if (shot_counter < 1.3f) {
				m1.SetBool ("autofire", true);
				Trigger_press = m1.GetBool ("autofire");
				m1.SetBool ("fire_sg", false);
				muzzle.SetActive (false);
				has_shot_sbs = 0;
			} 


			// Pumping clears the dry-fire count and blocks shots through is_pumping.
			if (m1.GetCurrentAnimatorStateInfo (0).IsName ("pump_msbs")) {


				m1.SetBool ("is_pumping", true);
				msbs_disparos_counter = 0;


			} else {

				m1.SetBool ("is_pumping", false);
			}



			if (!m1.GetBool ("is_pumping") && !Trigger_press && shot_interval>shot_interval_limit) {

				if (Cardboard.SDK.Triggered || Input.GetButton ("Mouse 0") || Input.GetAxis(fire_joy)>0.1f || Input.GetKeyDown(keycodeResult)) {


					// The else branch fires the same way but adds nothing to the dry-fire count,
					// so only quick follow-up shots count.
					if (sg_counter > 0.1) {

						shot_interval = 0;


						msbs_disparos_counter++;


						estado_loop_counter = 0.1f;
						m1.SetBool("msbs_loop",true);

						sg_counter = recharge_time;
						m1.SetBool ("msbs_single", true);
						shoot_parameters ();

						// A dry shot still sets the fire bools but only plays dry_fire; no ray is
						// cast and no shot is recorded.
						if (dryfire) {
							GetComponent<AudioSource> ().clip = dry_fire;
							GetComponent<AudioSource> ().volume = 1f;
							GetComponent<AudioSource> ().Play ();
						} else {
							shoot_effects ();
						}


					} else {

						shot_interval = 0;

						estado_loop_counter = 0.11f;
						m1.SetBool ("msbs_single", true);
						shoot_parameters ();

						if (dryfire) {
							GetComponent<AudioSource> ().clip = dry_fire;
							GetComponent<AudioSource> ().volume = 1f;
							GetComponent<AudioSource> ().Play ();
						} else {
							shoot_effects ();
						}

					}


				}
		
			}




		} else {

			has_shot_sbs = 0;
			m1.SetBool ("fire_sg", false);
			if (shot_counter < 2f) {
				muzzle.SetActive (false);
			}

			m1.SetBool ("autofire", false);
			shot_counter = rafaga;
			m1.SetBool ("msbs_single", false);


		}

		rechargeSG ();
	}


	void shoot_parameters(){
	
		m1.SetBool ("fire_sg", true);
		m1.SetBool ("autofire", true);
	}


	/// <summary>
	/// Arms the dry-fire polling timer, reloads sg_counter, counts the shot and seeds the flash
	/// timer at 0.1 before the ray.
	/// </summary>
	public void shoot_effects(){

		dryfire_conter = 0.12f;

		sg_counter = recharge_time;
		stage_manager.SHOTS_wave_n ++;
		sg_shot_pump.Play ();
		sg_muzz_fogo_counter = 0.1f;

		shoot ();
		has_shot_sbs = 0;
	}


	void fire(){
				target.GetComponent<Animation>()["fire"].speed = 0.1f;
				target.GetComponent<Animation>().Play("fire");
	}

	void run(){
				target.GetComponent<Animation>()["running"].speed = 0.4f;
				target.GetComponent<Animation>().Play("running");
	}


	/// <summary>
	/// Seeded at 0.1, the timer grows with the muzzle shown until it passes 0.2, then drops to 0
	/// and the muzzle hides in the same call, a flash of about 0.1 s.
	/// </summary>
	void rechargeSG(){
		if (sg_muzz_fogo_counter > 0.2f) {
			sg_muzz_fogo_counter = 0f;
		}
		if (sg_muzz_fogo_counter > 0f) {
			sg_muzz_fogo_counter += Time.deltaTime;
			muzzle.SetActive (true);
		}
		if (sg_muzz_fogo_counter == 0f) {
			muzzle.SetActive (false);
		}	
	}


	/// <summary>
	/// Names are distinct, so at most one branch runs; only BODYFIREBALLOFF sends a message without
	/// counting a hit.
	/// </summary>
	void been_hit(){


		if (hitObject.name == "TAIL") {



			poton.SendMessage ("Continuar_animacion");
			poton.SendMessage ("disable_target_tail");
			poton.SendMessage ("slow_tail_off");


			stage_manager.HITS_wave_n ++;

		}


		if (hitObject.name == "BODYFORTRESS") {
				
			poton.SendMessage ("Continuar_animacion");
			poton.SendMessage ("Continuar");

			stage_manager.HITS_wave_n ++;
		}

		if (hitObject.name == "BODYSPINO") {

			poton.SendMessage ("Continuar_animacion");
			poton.SendMessage ("Continuar");
			stage_manager.HITS_wave_n ++;
		}

		if (hitObject.name == "BODY") {
			poton.SendMessage ("hit");
			stage_manager.HITS_wave_n ++;
		}


		if (hitObject.name == "BODYFIREBALLOFF") {
			poton.SendMessage ("hit");
		}
			

		if (hitObject.name == "DILO_BODY") {
			poton.SendMessage ("hit_fall");
			stage_manager.HITS_wave_n ++;
		}

		if (hitObject.name == "BABY_BODY") {
			poton.SendMessage ("die_two");
			stage_manager.HITS_wave_n ++;
		}

		if (hitObject.name == "COMP_BODY") {
			// A jumping target's first-child Animator switches to die_jump instead of receiving
			// die_two.
			GameObject dummy_chicken = poton.transform.GetChild(0).gameObject;
			Animator anim_ch = dummy_chicken.GetComponent<Animator> ();

			if (anim_ch.GetBool("jump")) {

				anim_ch.SetBool ("die_jump", true);
				anim_ch.SetBool ("jump", false);
			} else {

				poton.SendMessage ("die_two");
			}
			stage_manager.HITS_wave_n ++;
		}

		if (hitObject.name == "HEAD") {
			stage_manager.HITS_wave_n ++;
			stage_manager.HEADSHOTS_wave_n ++;
			poton.SendMessage ("hit_head");
		}

		if (hitObject.name == "HEADRAPTOR") {
			stage_manager.HITS_wave_n ++;
			stage_manager.HEADSHOTS_wave_n ++;
			poton.SendMessage ("Continuar_animacion");
			poton.SendMessage ("Continuar_hit_head2");
		}





	}



	void shoot () {


		// Casts from hit_crosshair along its forward axis, up to 90 units; a miss does nothing.
		if (Physics.Raycast (hit_crosshair.transform.position, hit_crosshair.transform.forward, out hit, 90)) {

			hitObject = hit.collider.gameObject;
			pota = hitObject.transform.root;

			if (hitObject.tag == "Respawn") {
				Ricochet = hitObject.GetComponent<AudioSource> ();
				Ricochet.Play ();
			}


				M1_impact_counter = 0;
				muzzle_impact.transform.position = hit.point;
				blood_impact.transform.position = hit.point;
				poton = pota.gameObject;
				animator_target = poton.GetComponent<Animator> ();





			// Skull, jeep, terrain and oasis hits only spawn a timed effect and return before any
			// target logic.
			if (hitObject.tag == "skull") {


				// The effect's forward is turned toward up plus the surface normal; on flat ground
				// that is (0,2,0), straight up.
				instantiatedObj = Instantiate (bone_impact_PS, hit.point, Quaternion.FromToRotation (Vector3.forward, Vector3.up + hit.normal));
				instantiatedObj.SetActive (true);

				Destroy (instantiatedObj, 2);


					skull_shot.SetBool("skull_shot",true);

				return;

			}





			if (hitObject.tag == "jeep") {

				instantiatedObj = Instantiate (rock_impact_PS, hit.point, Quaternion.FromToRotation (Vector3.forward, Vector3.up + hit.normal));
				instantiatedObj.SetActive (true);

				Destroy (instantiatedObj, 1);
				return;
			
			}
			if (hitObject.tag == "terrain") {

				instantiatedObj = Instantiate (muzzle_impact, hit.point, Quaternion.FromToRotation (Vector3.forward, Vector3.up + hit.normal));
				instantiatedObj.SetActive (true);

				Destroy (instantiatedObj, SG_impact_PS.main.duration);
				return;

			}


			if (hitObject.tag == "oasis") {
				instantiatedObj = Instantiate (oasis_shot, hit.point, Quaternion.identity);
				instantiatedObj.SetActive (true);
				Destroy (instantiatedObj, 2);
				return;

			}

			// A root Animator frozen at speed 0 by an earlier hit ignores further rays, so one
			// target is not hit twice while frozen.
			if (animator_target != null && animator_target.speed == 0) {
				return;
			}
			
			if (animator_target != null && hitObject.tag == "Target" && M1_impact_counter == 0) {


				if (hitObject.name != "HEAD_TRIKE") {
					if (hitObject.name == "BODYSPINO") {
						instantiatedObj = Instantiate (spino_blood, hit.point, Quaternion.FromToRotation (Vector3.forward, Vector3.up + hit.normal));

						instantiatedObj.SetActive (true);
						Destroy (instantiatedObj, 0.6f);
					} else {
						instantiatedObj = Instantiate (blood_impact, hit.point , Quaternion.FromToRotation (Vector3.forward, Vector3.up + hit.normal));

						instantiatedObj.SetActive (true);
						Destroy (instantiatedObj, blood_impact_PS.main.duration);
					}
				}


					animator_target.speed = 0f;
						

					if (animator_target.enabled && hitObject.name == "HEAD") {
						instantiatedObj = Instantiate (headshot_text, hitObject.transform.position + new Vector3 (0, 2, 0), Quaternion.identity);
						instantiatedObj.SetActive (true);
						Destroy (instantiatedObj, 2);
					}
					if (animator_target.enabled && hitObject.name == "HEADRAPTOR") {
						instantiatedObj = Instantiate (headshot_text, hitObject.transform.position + new Vector3 (0, 2, 0), Quaternion.identity);
						instantiatedObj.SetActive (true);
						Destroy (instantiatedObj, 2);
					}
					// HEAD_TRIKE gets no blood effect and has speed 1 restored at once, so it is
					// not left frozen.
					if (animator_target.enabled && hitObject.name == "HEAD_TRIKE") {
						animator_target.speed = 1f;
						instantiatedObj = Instantiate (headtrike, hit.point  , Quaternion.FromToRotation (Vector3.forward, Vector3.up + hit.normal/1));
						instantiatedObj.SetActive (true);
					
						Destroy (instantiatedObj, headtrike_impact_PS.main.duration);
					}

					if (animator_target.enabled) {
						been_hit ();
					}
			}
	
				



	}


	}

}
