/*
 * Plays the raptor intro before wave 1 of a stage, reading and writing separate PlayerPrefs keys
 * for 3D and VR mode. If that stage's wave1 flag is already set for the player and the "intros
 * once" option is on, it shows the stage right away. It also starts the fade-in object, sets
 * Cam_wave to 1, and deactivates itself. Otherwise it sets the wave1 flag so a later run can skip,
 * shows only the intro objects, and waits stage_manager.duracion_intro seconds. It then shows the
 * stage objects, sets Cam_wave from stage_manager.wave_n, and deactivates itself.
 */
using UnityEngine;

using System.Collections.Generic;

using UnityEngine.SceneManagement;

public class intro_RAPTORS: MonoBehaviour {
	
	public List<GameObject> intro_raptors;

	public List<GameObject> stageone;

	int counter_intro;

	float start_time;

	float counterf;


	bool deactivate;

	public Animator wave;


	public GameObject fadex, fadex_in;


	Color A = Color.black;


	int fase_launched;

	int intro_by_player;
	int player_num;



	// Use this for initialization

	void Start () {

		// This is the player index used in every flag key below, except the campaign stage lookup,
		// which reads the CurrentPlayer3d or CurrentPlayer pref instead.
		player_num = main_menu_GAME_SETUP.PLAYER_ACTIVE;

		if (start_manager.VR_MODE == false) {

			// Campaign (9) looks up the next level's wave1 flag, capped at stage 5; otherwise the
			// chosen stage number is used directly.
			if (launch_card.launch_counter == 9) {
				int nueva_fase = Mathf.Min (PlayerPrefs.GetInt ("P" + player_num + "level3d") + 1, 5);
				intro_by_player = PlayerPrefs.GetInt ("P" + player_num + "fase" + nueva_fase + "3dwave1");
			} else {
				intro_by_player = PlayerPrefs.GetInt ("P" + player_num + "fase" + launch_card.launch_counter + "3dwave1");
			}





			// The skip needs both conditions: the stage's wave1 flag must already be 1, and the
			// mode's "intros once" pref must be 1. With the option off, the intro plays every
			// time, even though the flag is still written.
			if (intro_by_player == 1 && PlayerPrefs.GetInt ("intros_yes_no3d") == 1) {

				for (int i = 0; i < stageone.Count; i++) {

					stageone [i].SetActive (true);

				}
					
				// Only the skip path turns on fadex_in. The timed path relies on Stage_on, which
				// does not touch either fade object.
				fadex_in.SetActive (true);

				wave.SetInteger ("Cam_wave", 1);
				gameObject.SetActive (false);
				return;
			}



			// The stage number here is capped at 5, as in the lookup above.
			if (launch_card.launch_counter == 9) {

				fase_launched = PlayerPrefs.GetInt ("P" + PlayerPrefs.GetInt ("CurrentPlayer3d") + "level3d");
				fase_launched += 1;

				if (fase_launched > 5) {
					fase_launched = 5;
				}

			} else {

				fase_launched = launch_card.launch_counter;

			}





			// Setting the flag here means the next launch of the same stage can take the skip
			// branch above.
			PlayerPrefs.SetInt ("P" + player_num + "fase" + fase_launched + "3dwave1", 1);

		} else {




			if (launch_card.launch_counter == 9) {
				int nueva_fase = Mathf.Min (PlayerPrefs.GetInt ("P" + player_num + "level") + 1, 5);
				intro_by_player = PlayerPrefs.GetInt ("P" + player_num + "fase" + nueva_fase + "wave1");
			} else {
				intro_by_player = PlayerPrefs.GetInt ("P" + player_num + "fase" + launch_card.launch_counter + "wave1");
			}




			// This is the VR version of the skip test, using the mode's own pref without the 3d
			// suffix.
			if (intro_by_player == 1 && PlayerPrefs.GetInt ("intros_yes_no") == 1) {

				for (int i = 0; i < stageone.Count; i++) {

					stageone [i].SetActive (true);

				}
					
				fadex_in.SetActive (true);

				wave.SetInteger ("Cam_wave", 1);
				gameObject.SetActive (false);
				return;
			}





			if (launch_card.launch_counter == 9) {

				fase_launched = PlayerPrefs.GetInt ("P" + PlayerPrefs.GetInt ("CurrentPlayer") + "level");
				fase_launched += 1;

				if (fase_launched > 5) {
					fase_launched = 5;
				}


				Debug.Log ("player   _   launch_counter           en INTRO RAPTORS  CAMPAIGN");
				Debug.Log (main_menu_GAME_SETUP.PLAYER_ACTIVE);
				Debug.Log (fase_launched);

			} else {

				fase_launched = launch_card.launch_counter;


				Debug.Log ("player   _   launch_counter           en INTRO RAPTORS        SKIRMISH");
				Debug.Log (main_menu_GAME_SETUP.PLAYER_ACTIVE);
				Debug.Log (fase_launched);

			}





			// The VR flag is written under PLAYER_ACTIVE, the same player index the skip lookup
			// reads.
			PlayerPrefs.SetInt ("P" + main_menu_GAME_SETUP.PLAYER_ACTIVE + "fase" + fase_launched + "wave1", 1);

		}


		// The timed path below matches the COMPOG intro: hide everything, show the intro list,
		// then recenter the Cardboard view.
		start_time = stage_manager.duracion_intro;

		A.a = 0;


		deactivate=true;


		Stage_off ();

		for (int i=0; i<intro_raptors.Count; i++) {

			intro_raptors [i].SetActive (true);
		}

		



		Cardboard.SDK.Recenter ();

	}

	// Update is called once per frame

	void Update () {

		counterf += Time.deltaTime;

		// Stage_on clears deactivate and disables this object, so the switch happens only once.
		if (counterf > start_time && deactivate == true) {

			Stage_on ();

		}




	}


	void Stage_on() {


		for (int i=0; i<intro_raptors.Count; i++) {
		// Only this loop skips null entries. Stage_off and Start dereference every element in the
		// list.
		if (intro_raptors [i] != null) {
		intro_raptors [i].SetActive (false);
		 }
		}

		for (int i=0; i<stageone.Count; i++) {

			stageone [i].SetActive (true);

		}



		// On the timed path the camera wave comes from stage_manager.wave_n, but the skip path
		// hard-codes 1.
		wave.SetInteger ("Cam_wave", stage_manager.wave_n);

		Cardboard.SDK.Recenter ();

		deactivate = false;
		gameObject.SetActive (false);


	

	}

  void Stage_off() {

	for (int i=0; i<intro_raptors.Count; i++) {

			intro_raptors [i].SetActive (false);
		}

		for (int i=0; i<stageone.Count; i++) {

			stageone [i].SetActive (false);

		}




	}



  }
