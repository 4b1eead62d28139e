/*
 * Runs the automatic fire mode. While fire is held, Update shoots whenever the Animator is outside
 * its pump and holster states, sg_counter has dropped below 0.38 and msbs_back is off; each shot
 * plays the pump sound, starts the muzzle timer and casts a ray through shoot. The fifth shot of a
 * run sets msbs_back, which blocks firing until a timer clears it. Releasing after any shot starts
 * msbs_pump_directo for about 0.7 s. shoot places impacts, freezes a struck target's root Animator
 * and calls been_hit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class weapon_MSBS_automatic : MonoBehaviour {

	public Animator dummycam;
	GameObject poton;
	Transform pota;
	public AudioSource sg_shot_pump;


	RaycastHit hit;
	public GameObject hit_crosshair;
	private GameObject hitObject;
	public GameObject target;
	public Animator m1;
	public GameObject muzzle;
	public GameObject muzzle2;
	public GameObject muzzle_smoke;
	public GameObject muzzle_impact;
	public GameObject blood_impact;
	public GameObject M1_impact;
	int M1_impact_counter;

	GameObject instantiatedObj;
	ParticleSystem SG_impact_PS;
	ParticleSystem blood_impact_PS;

	float sg_muzz_counter;
	float sg_muzz_fogo_counter;

	public static bool shot = false;
	public static int has_shot_sbs;

	float shot_counter;
	float msbs_back_counter;
	float rafaga = 2f;
	string fire_joy;
	float sg_counter;

	public AudioClip headshot;
	public AudioClip rebote;
	public GameObject headshot_text;

	int msbs_int_shot_counter;

	bool zasca;

	float msbs_back_counter_single;

	float pump_directo_counter;

	float msbs_single_shot_counter;
	bool not_pumping;
	bool not_holster;



	void Start () {

		SG_impact_PS = muzzle_impact.GetComponent<ParticleSystem> ();
		blood_impact_PS = blood_impact.GetComponent<ParticleSystem> ();
		// The axis name comes from load_gamepad and falls back to J1_B2 when null.
		fire_joy = load_gamepad.axis_fire;

		if (fire_joy == null) {
			fire_joy = "J1_B2";
		}

		shot_counter = 0f;
	}

	void Update () {



		rechargeMSBS();



		// Waits for the single-shot window to close, then ends the direct pump after about 0.7 s
		// (0.1 to past 0.8) and clears the shot count.
		if (pump_directo_counter > 0f && msbs_single_shot_counter == 0f) {

			pump_directo_counter += Time.deltaTime;

			if (pump_directo_counter > 0.8f) {

				msbs_int_shot_counter = 0;
				m1.SetBool ("msbs_pump_directo", false);
				pump_directo_counter = 0f;
			}

		}




		// Seeded at 0.1 by a shot, the window closes after about 0.6 s; while open, release cannot
		// start the pump.
		if (msbs_single_shot_counter > 0f) {

			msbs_single_shot_counter += Time.deltaTime;
			if (msbs_single_shot_counter > 0.7) {
				msbs_single_shot_counter = 0f;

			}
		}
		shot_counter -= Time.deltaTime;
		sg_counter -= Time.deltaTime;

		if (msbs_int_shot_counter > 4 && sg_counter < 0.4f) {

			msbs_int_shot_counter = 0;
			m1.SetBool ("msbs_back", true);
			shot_counter = 0f;
		}



		if (m1.GetCurrentAnimatorStateInfo (0).IsName ("pump_msbs")) {

			not_pumping = false;

		} else {
			not_pumping = true;
		}

		if (m1.GetCurrentAnimatorStateInfo (0).IsName ("holster_msbs")) {

			not_holster = false;

		} else {
			not_holster = true;
		}





		// Fire is the Cardboard trigger, held left mouse, or any positive gamepad axis value.
		if (Cardboard.SDK.Triggered || Input.GetButton("Mouse 0") || Input.GetAxis(fire_joy)>0f) {

			has_shot_sbs = 1;

			if (shot_counter < 1.3f) {
				m1.SetBool ("autofire", true);
				has_shot_sbs = 0;
			}





				

			// sg_counter is reset to 0.6 per shot, so held fire repeats about every 0.22 s (0.6
			// down to 0.38), roughly 4.5 shots per second.
			if (not_pumping && not_holster && sg_counter < 0.38f
				&& !zasca) {

					sg_counter = 0.6f;
					m1.SetBool ("msbs_single", true);
					m1.SetBool ("autofire", true);


					stage_manager.SHOTS_wave_n ++;

					sg_shot_pump.Play ();

					muzzle.SetActive (true);

					if (sg_muzz_fogo_counter == 0f) {
						sg_muzz_fogo_counter =  0.1f;
					}


					shoot ();
					has_shot_sbs = 0;


				if (msbs_single_shot_counter == 0f) {
					msbs_single_shot_counter = 0.1f;
				}


				// The fifth shot sets msbs_back and zeroes shot_counter, which forces autofire on
				// the next held frame.
				msbs_int_shot_counter ++;
					if (msbs_int_shot_counter > 4) {

						msbs_int_shot_counter = 0;
						m1.SetBool ("msbs_back", true);
						shot_counter = 0f;
					}
			





			}




			if (msbs_back_counter_single > 0.6f) {

				m1.SetBool ("msbs_back", false);
				msbs_back_counter_single = 0f;

			}



			// Read after the shot, so msbs_back blocks firing from the next frame.
			zasca = m1.GetBool ("msbs_back");




			if (zasca) {

				msbs_back_counter += Time.deltaTime;
			}
			if (zasca && msbs_int_shot_counter > 0) {
				msbs_back_counter_single += Time.deltaTime;
			}

			// Whichever timer passes its limit first, this one at 1.8 s or
			// msbs_back_counter_single at 0.6, clears msbs_back.
			if (msbs_back_counter > 1.8f) {

				m1.SetBool ("msbs_back", false);
				msbs_back_counter = 0;

			}
					

		} else {




			has_shot_sbs = 0;
			m1.SetBool ("fire_sg", false);
			m1.SetBool ("autofire", true);
			m1.SetBool ("firem1", false);
			m1.SetBool ("fire_msbs", false);
			m1.SetBool ("msbs_single", false);

			m1.SetBool ("autofire", false);
			// Refilled to 2, so holding forces autofire only after 0.7 s.
			shot_counter = rafaga;

			if (zasca) {

				msbs_back_counter_single += Time.deltaTime;
			}

			// The direct pump starts only after a shot, once the single-shot window has closed and
			// no pump is running.
			if (msbs_single_shot_counter == 0f) {

				if (m1.GetBool ("msbs_pump_directo") == false) {
					if (msbs_int_shot_counter > 0) {

						if (pump_directo_counter == 0f) {

							m1.SetBool ("msbs_pump_directo", true);

							msbs_int_shot_counter = 0;
							pump_directo_counter = 0.1f;

						}

					}
				}
			}

		}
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
	/// Same timer pattern: smoke and the second muzzle stay shown until their timer passes 1, the
	/// main flash until 0.3.
	/// </summary>
	void rechargeSG(){
		if (sg_muzz_counter == 0f) {
			muzzle_smoke.SetActive (false);
			muzzle2.SetActive (false);
		}
		if (sg_muzz_counter > 1f) {
			sg_muzz_counter = 0f;
		}
		if (sg_muzz_counter > 0f) {
			sg_muzz_counter += Time.deltaTime;
			muzzle_smoke.SetActive (true);
			muzzle2.SetActive (true);
		}

		if (sg_muzz_fogo_counter == 0f) {
			muzzle.SetActive (false);
		}
		if (sg_muzz_fogo_counter > 0.3f) {
			sg_muzz_fogo_counter = 0f;
		}
		if (sg_muzz_fogo_counter > 0f) {
			sg_muzz_fogo_counter += Time.deltaTime;
			muzzle.SetActive (true);
		}

	}

	/// <summary>
	/// The muzzle is switched on, then off again when the timer is 0, so only a running timer
	/// leaves it visible; seeded at 0.1, it resets once past 0.2.
	/// </summary>
	void rechargeMSBS(){

		muzzle.SetActive (true);

		if (sg_muzz_fogo_counter == 0f) {
			muzzle.SetActive (false);
		}

		if (sg_muzz_fogo_counter > 0.2f) {
			sg_muzz_fogo_counter = 0f;
		}
		if (sg_muzz_fogo_counter > 0f) {
			sg_muzz_fogo_counter += Time.deltaTime;
		}

	}

	void been_hit(){

		if (hitObject.name == "BODY") {
			poton.SendMessage ("hit");
			stage_manager.HITS_wave_n ++;
		}

		if (hitObject.name == "COMP_BODY") {

			GameObject dummy_chicken = poton.transform.GetChild (0).gameObject;
			Animator anim_ch = dummy_chicken.GetComponent<Animator> ();
			if (anim_ch.GetBool("jump")) {
				
				anim_ch.SetBool ("die_jump", true);
				anim_ch.SetBool ("jump", false);

			} else if (Random.Range (0, 100) > 35) {
				poton.SendMessage ("die");
			} else poton.SendMessage ("die_two");
			stage_manager.HITS_wave_n ++;
		}

		if (hitObject.name == "HEAD") {
			stage_manager.HITS_wave_n ++;
			stage_manager.HEADSHOTS_wave_n ++;
			poton.SendMessage ("hit_head");
		}
	}


	void shoot () {

		M1_impact_counter++;

		if (M1_impact_counter > 5) {

			M1_impact_counter = 0;
		}
		// No distance limit; every hit spawns muzzle_impact at the hit point before any target
		// checks.
		if (Physics.Raycast (hit_crosshair.transform.position, hit_crosshair.transform.forward, out hit)) {

			hitObject = hit.collider.gameObject;
			pota = hitObject.transform.root;



				M1_impact_counter = 0;
				muzzle_impact.transform.position = hit.point;
				blood_impact.transform.position = hit.point;



				instantiatedObj = Instantiate (muzzle_impact, hit.point, Quaternion.identity);
				instantiatedObj.SetActive (true);

				Destroy (instantiatedObj, SG_impact_PS.main.duration);






				poton = pota.gameObject;

				Animator anim_stoped = poton.GetComponent<Animator> ();

				// A root Animator frozen by an earlier hit stops processing here, so the target is
				// not counted again while frozen.
				if (anim_stoped != null && anim_stoped.speed == 0) {
					
					return;
				}

				if (hitObject.name == "jeep") {

					GetComponent<AudioSource> ().clip = rebote;
					GetComponent<AudioSource> ().volume = 1f;
					GetComponent<AudioSource> ().Play ();
				


				}

				if (anim_stoped != null && hitObject.tag == "Target" && M1_impact_counter == 0) {

					instantiatedObj = Instantiate (blood_impact, hit.point, Quaternion.identity);
					instantiatedObj.SetActive (true);

					Destroy (instantiatedObj, blood_impact_PS.main.duration);





					Animator animator_target = poton.GetComponent<Animator> ();
					animator_target.speed = 0f;

					if (animator_target.enabled && hitObject.name == "HEAD") {
						instantiatedObj = Instantiate (headshot_text, hitObject.transform.position + new Vector3 (0, 2, 0), Quaternion.identity);
						instantiatedObj.SetActive (true);

						Destroy (instantiatedObj, 2);
					}
					// HEAD_TRIKE has speed 1 restored so it is not left frozen, and plays the
					// rebote clip.
					if (animator_target.enabled && hitObject.name == "HEAD_TRIKE") {

						animator_target.speed = 1f;

						GetComponent<AudioSource> ().clip = rebote;
						GetComponent<AudioSource> ().volume = 1f;
						GetComponent<AudioSource> ().Play ();


					}
					if (animator_target.enabled) {
						been_hit ();
					}

				}


		}
	
	}


}
