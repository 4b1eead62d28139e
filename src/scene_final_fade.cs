/*
 * Runs the ending sequence: it shows either the two VR side panels or the centre panel, fills all
 * six texts in the chosen language, then fades in from black, fades the two titles in and out, and
 * lowers the audio. Past tiempo_total it resets the current player's intro-viewed flag and level
 * in PlayerPrefs and loads the main menu scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class scene_final_fade : MonoBehaviour {




	public AudioSource intro_music_clip;
	public AudioSource intro_copter_clip;

	Image blacky_color;


	float fade_counter;


	public Text cumplida_l;
	public Text cumplida_r;
	public Text team_l;
	public Text team_r;

	public Text cumplida_c;
	public Text team_c;



	float cumplida_alpha;
	float team_alpha;


	[Tooltip("0 ENG 1 ESP 2 GER 3 FRA 4 ITA")]
	public int LANGUAGE;


	public GameObject panel_left;
	public GameObject panel_right;
	public GameObject panel_center;


	float black_alpha = 1 ;

	public float tiempo_total = 32;

	Color cumplicolor = Color.white;
	Color teamcolor = Color.white;

	string[] fase1_title = {"MISSION ACCOMPLISHED" ,   "MISIÓN CUMPLIDA", "MISSION VOLLENDET", "MISSION ACCOMPLIE", "MISSIONE COMPIUTA" };
	string[] fase2_title = {"TEAM RESCUED", "HAS RESCATADO AL EQUIPO", "GUT GEMACHT", "BRAVO", "BEN FATTO" };

	// Use this for initialization
	void Start () {

		if (!start_manager.VR_MODE) {

			panel_left.SetActive (false);
			panel_right.SetActive (false);
			panel_center.SetActive (true);

		} else {
			panel_left.SetActive (true);
			panel_right.SetActive (true);
			panel_center.SetActive (false);

		}

		// A Forzar_LANGUAGE of -1 means none is forced, so the saved setting is used; the result
		// indexes five-entry arrays and must be 0 to 4.
		if (FINAL_GAME_MANAGER.Forzar_LANGUAGE == (-1)) {
			LANGUAGE = PlayerPrefs.GetInt ("Language");
		} else {
			LANGUAGE = FINAL_GAME_MANAGER.Forzar_LANGUAGE;
		}



		cumplida_l.text = fase1_title [LANGUAGE];
		team_l.text = fase2_title [LANGUAGE];

		cumplida_r.text = fase1_title [LANGUAGE];
		team_r.text = fase2_title [LANGUAGE];


		cumplida_c.text = fase1_title [LANGUAGE];
		team_c.text = fase2_title [LANGUAGE];





		// Needs an Image on this object, which starts fully black.
		blacky_color = gameObject.GetComponent<Image>(); 
		blacky_color.color = new Color (0,0,0,1);


	

		

		
	}
	
	// Update is called once per frame
	void Update () {
		fade_counter += Time.deltaTime;

		// Colours use the values left by the previous frame, before this frame's timeline steps
		// change them.
		blacky_color.color= new Color(0,0,0,black_alpha);
		teamcolor.a = team_alpha;
		cumplicolor.a = cumplida_alpha;
		cumplida_l.color= cumplicolor;
		cumplida_r.color = cumplicolor;
		team_l.color = teamcolor;
		team_r.color = teamcolor;

		cumplida_c.color = cumplicolor;
		team_c.color = teamcolor;


		// From 3 to 9 s team_alpha grows by about 3 and cumplida_alpha, starting at 4 s, by about
		// 2.5, so both are still above 1 when the fade-out begins.
		if (fade_counter > 3 && fade_counter < 9) {
			team_alpha += Time.deltaTime/2;
			if (fade_counter >4 ) {
				cumplida_alpha += Time.deltaTime/2;
			}

		}

		if (fade_counter< 5 && fade_counter>1) {

			black_alpha -= Time.deltaTime/3;

			if (intro_music_clip.volume< .7f) {
				intro_music_clip.volume += Time.deltaTime/3;	
			}


			intro_copter_clip.volume += Time.deltaTime/20;

			if (AudioListener.volume < 1) {
				AudioListener.volume += Time.deltaTime;
			}

		} 

		// With tiempo_total 32, team_alpha falls from 20 s and cumplida_alpha from 21 s, each
		// losing 2 per second, so they drop below 1 near 21 s and 21.75 s.
		if (fade_counter > (tiempo_total-12)) {
			team_alpha -= Time.deltaTime*2;

		} 
		if (fade_counter > (tiempo_total-11)) {
			cumplida_alpha -= Time.deltaTime*2;
		}

		if (fade_counter > (tiempo_total-6)) {
			black_alpha += Time.deltaTime/3;
			intro_music_clip.volume -= Time.deltaTime/5;
			intro_copter_clip.volume -= Time.deltaTime/5;

		}

		// Outside VR mode the 3d-suffixed keys and CurrentPlayer3d are used, in VR the unsuffixed
		// ones.
		if (fade_counter> tiempo_total) {
			if (!start_manager.VR_MODE) {
				PlayerPrefs.SetInt ("P" + PlayerPrefs.GetInt("CurrentPlayer3d").ToString () + "intro_viewed3d", 0);
				PlayerPrefs.SetInt ("P" + PlayerPrefs.GetInt("CurrentPlayer3d").ToString () + "level3d", 0);
			} else {
				PlayerPrefs.SetInt ("P" + PlayerPrefs.GetInt("CurrentPlayer").ToString () + "intro_viewed", 0);
				PlayerPrefs.SetInt ("P" + PlayerPrefs.GetInt("CurrentPlayer").ToString () + "level", 0);
			}
			SceneManager.LoadScene ("MAIN_MENU_VR");
		  
		}

	
	}
}
