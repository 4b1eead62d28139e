/*
 * Plays a timed intro: only the first of four cameras starts active, the screen fades from black
 * while music, storm and helicopter sounds rise, and everything fades out in the last four
 * seconds. Past tiempo_total it advances the active player's campaign progress in PlayerPrefs,
 * marks the intro viewed and loads the island menu scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class scene_fade : MonoBehaviour {


	public GameObject[] intro_cams;

	public AudioSource intro_music_clip;
	public AudioSource intro_copter_clip;
	public AudioSource intro_storm_clip;
	public AudioSource warning_clip;

	float fade_counter;
	public SpriteRenderer fade_in;
	public SpriteRenderer fade_out;

	float black_alpha = 1 ;
	public float tiempo_total = 32;
	Color A = Color.white;
	// Use this for initialization
	void Start () {
		// intro_cams needs at least four entries.
		intro_cams [1].SetActive (false);
		intro_cams [2].SetActive (false);
		intro_cams [3].SetActive (false);
		intro_cams [0].SetActive (true);
		
	}
	
	// Update is called once per frame
	void Update () {
		fade_counter += Time.deltaTime;

		// The colour takes the alpha before this frame's change, so each sprite shows the previous
		// frame's value.
		A = new Color(0,0,0,black_alpha);
		if (fade_counter< 5 && fade_counter>1) {
			black_alpha -= Time.deltaTime/3;
			if (intro_music_clip.volume< .8) {
				intro_music_clip.volume += Time.deltaTime/5;	
			}
			if (intro_storm_clip.volume< .5) {
				intro_storm_clip.volume += Time.deltaTime/5;	
			}
			intro_copter_clip.volume += Time.deltaTime/4;
			
			fade_in.color = A;
	
		} 
		if (fade_counter > (tiempo_total-4)) {
			black_alpha += Time.deltaTime/3;
			intro_music_clip.volume -= Time.deltaTime/3;
			intro_copter_clip.volume -= Time.deltaTime/2;
			intro_storm_clip.volume -= Time.deltaTime/3;
			warning_clip.volume -= Time.deltaTime/3;
			fade_out.color = A;

		}

		if (fade_counter> tiempo_total) {
			int lv;
			// Outside VR mode the keys ending in 3d keep that progress apart.
			if (!start_manager.VR_MODE) {
				lv = PlayerPrefs.GetInt ("P" + main_menu_GAME_SETUP.PLAYER_ACTIVE.ToString () + "campaign_started3d");
				// lv is read once, so a stored 0 becomes 1, a stored 1 becomes 2, and any other
				// value stays.
				if (lv == 0) {
					PlayerPrefs.SetInt ("P" + main_menu_GAME_SETUP.PLAYER_ACTIVE.ToString () + "campaign_started3d", 1);
				}
				if (lv == 1) {
					PlayerPrefs.SetInt ("P" + main_menu_GAME_SETUP.PLAYER_ACTIVE.ToString () + "campaign_started3d", 2);
				} 
					PlayerPrefs.SetInt ("P" + main_menu_GAME_SETUP.PLAYER_ACTIVE.ToString () + "intro_viewed3d", 1);
			} else {
				lv = PlayerPrefs.GetInt ("P" + main_menu_GAME_SETUP.PLAYER_ACTIVE.ToString () + "campaign_started");
				if (lv == 0) {
					PlayerPrefs.SetInt ("P" + main_menu_GAME_SETUP.PLAYER_ACTIVE.ToString () + "campaign_started", 1);
				}
				if (lv == 1) {
					PlayerPrefs.SetInt ("P" + main_menu_GAME_SETUP.PLAYER_ACTIVE.ToString () + "campaign_started", 2);
				} 
					PlayerPrefs.SetInt ("P" + main_menu_GAME_SETUP.PLAYER_ACTIVE.ToString () + "intro_viewed", 1);
			}
			SceneManager.LoadScene ("MENU_ISLAND_VR");
		}
		
	}
}
