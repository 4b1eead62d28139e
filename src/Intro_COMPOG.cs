/*
 * Runs the opening sequence of a stage. If the static skip flag is set, it turns on the stage
 * objects at once and removes itself. Otherwise it records a wave0 flag in PlayerPrefs for the
 * player and stage, hides the stage objects, and shows the intro objects. Once
 * stage_manager.duracion_intro seconds have passed, it swaps the intro objects back for the stage
 * objects, sets the camera wave animator, and deactivates itself.
 */
using UnityEngine;

using System.Collections.Generic;

using UnityEngine.SceneManagement;

public class Intro_COMPOG: MonoBehaviour {

	public List<GameObject> intro_compog;

	public List<GameObject> stageone;

	int counter_intro;

	float start_time;

	float counterf;


	bool deactivate;

	public Animator wave;


	Color A = Color.black;



	int fase_launched;



	// Use this for initialization

	void Start () {
		
		// The skip path sets Cam_wave to 0 rather than stage_manager.wave_n, and returns before
		// any PlayerPrefs key is written.
		if (stage_manager.salta_intros_static)
		{

			for (int i=0; i<stageone.Count; i++) {

				stageone [i].SetActive (true);

			}

			gameObject.SetActive (false);


			wave.SetInteger ("Cam_wave", 0);

			return;
		}






		// Campaign launches (9) use the saved level plus one, capped at 5. For example, a saved
		// level of 5 gives 6, which becomes 5. Other values use the launch number directly.
		if (launch_card.launch_counter == 9)   //STAGE SELECCIONADO
		{
			if (start_manager.VR_MODE == false) {

				fase_launched = PlayerPrefs.GetInt ("P" + PlayerPrefs.GetInt ("CurrentPlayer3d") + "level3d");
			} else {

				fase_launched = PlayerPrefs.GetInt ("P" + PlayerPrefs.GetInt ("CurrentPlayer") + "level");
			}


			fase_launched += 1;
			if (fase_launched > 5) {
				fase_launched = 5;
			}

		} else {

			fase_launched = launch_card.launch_counter;

		}


		int player = main_menu_GAME_SETUP.PLAYER_ACTIVE;

		if (start_manager.VR_MODE == false) {
			
			if (launch_card.launch_counter == 9)   //STAGE SELECCIONADO
			{

				// The flag key here uses PLAYER_ACTIVE and the level plus one directly, while
				// fase_launched above was read through the CurrentPlayer pref and capped.
				int nueva_fase = PlayerPrefs.GetInt ("P" + player + "level3d") + 1; 
				PlayerPrefs.SetInt ("P" + player + "fase" + nueva_fase + "3dwave0", 1);


				Debug.Log ("LEVEL BY PLAYER 3D   en Intro COMPSOG");
				Debug.Log (nueva_fase);

			} else {

				PlayerPrefs.SetInt ("P" + player + "fase" + fase_launched + "3dwave0", 1);
			}


		} else {



			if (launch_card.launch_counter == 9)   //STAGE SELECCIONADO
			{

				int nueva_fase = PlayerPrefs.GetInt ("P" + player + "level") + 1; 
				PlayerPrefs.SetInt ("P" + player + "fase" + nueva_fase + "wave0", 1);


				Debug.Log ("LEVEL BY PLAYER VR   en Intro COMPSOG");
				Debug.Log (nueva_fase);

			} else {

				PlayerPrefs.SetInt ("P" + player + "fase" + fase_launched + "wave0", 1);
			}





		}


		start_time = stage_manager.duracion_intro;

		// A starts as opaque black, and this sets it fully transparent.
		A.a = 0;


		// Update checks deactivate, so Stage_on runs only once, even though Update keeps running
		// until the object is disabled.
		deactivate=true;


		// Both lists are hidden first, so only the intro objects are left showing after the loop
		// below.
		Stage_off ();

		for (int i=0; i<intro_compog.Count; i++) {

			intro_compog [i].SetActive (true);
		}


		Cardboard.SDK.Recenter ();

	}

	// Update is called once per frame

	void Update () {

		counterf += Time.deltaTime;

		// counterf starts at 0, so a duracion_intro of 0 or less switches to the stage on the
		// first Update.
		if (counterf > start_time && deactivate == true) {

			Stage_on ();

		}




	}


	void Stage_on() {

		for (int i=0; i<intro_compog.Count; i++) {

			intro_compog [i].SetActive (false);
		}

		for (int i=0; i<stageone.Count; i++) {

			stageone [i].SetActive (true);

		}


		wave.SetInteger ("Cam_wave", stage_manager.wave_n);

		Cardboard.SDK.Recenter ();

		deactivate = false;
		// Deactivating this object stops its Update, which ends the intro for good.
		gameObject.SetActive (false);


	

	}

	void Stage_off() {

		for (int i=0; i<intro_compog.Count; i++) {

			intro_compog [i].SetActive (false);
		}

		for (int i=0; i<stageone.Count; i++) {

			stageone [i].SetActive (false);

		}




	}



  }
