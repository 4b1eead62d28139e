/*
 * Drives an end-of-wave score screen: on each enable after the first it reads the wave's hits,
 * shots, headshots, double kills and lives from stage_manager, works out the final score at once,
 * and stores per-player and per-level records in PlayerPrefs. Update then replays that score as a
 * timed count-up. Awake runs first and fills the localized labels, the current player name, the
 * stage title and the stored record for the level. Update walks a chain of stages (hits, aim,
 * headshots, double kills, lives, star) keyed to whole seconds of TIMER_score, and finishing each
 * stage writes the second at which the next one fires. total_score is the figure shown while
 * counting; it is clamped to FINAL_score, which carries over from one enable to the next.
 */
using UnityEngine;
using UnityEngine.UI;

public class SCORE : MonoBehaviour {

	public AudioClip score_count_audio;
	public AudioClip special_count;
	public AudioClip star_sfx;
	public AudioClip unlock;
	public AudioClip desbloqueada;
	public AudioClip completada;
	public AudioSource score_audio_source;

	/// <summary>
	/// Seconds since this enable. Each stage fires when CeilToInt of this value equals that stage's
	/// time_ field, so a stage set to second 10 fires on the first frame with the timer in (9, 10].
	/// </summary>
	private float TIMER_score;
	/// <summary>
	/// Each _stop_count flag latches once its stage has fired, because the equality test on the
	/// rounded timer stays true for a whole second of frames and would otherwise retrigger the
	/// stage.
	/// </summary>
	private bool HITS_stop_count = false;
	private bool AIM_stop_count = false;
	private bool SP1_stop_count = false;
	private bool SP2_stop_count = false;
	private bool SP3_stop_count = false;
	private bool STARS_stop_count = false;

	public Text[] textos_score;
	public GameObject[] stars;
	public Text Headshots;
	public Text Doublekills;
	public Text Lives;
	public Text stage_text;
	public Text active_P;
	public Text Headshots_points;
	public Text Doublekills_points;
	public Text Lives_points;
	public Text oleada;
	public GameObject Headshots_GO;
	public GameObject Doublekills_GO;
	public GameObject Lives_GO;

	/// <summary>
	/// Points per hit and per aim percentage point; 47 hits and 38% aim give 7050 and 9500.
	/// </summary>
	private int HITS_value = 150;
	private int AIM_value = 250;
	
	private float timer;

	/// <summary>
	/// Amount taken off HITS_start or AIM_start per frame while counting; set to 2 when either
	/// count starts.
	/// </summary>
	private int step_int;

	/// <summary>
	/// total_score is what the big score text shows while counting. FINAL_score is the end value:
	/// OnEnable adds each wave's points to it, and it is kept across enables.
	/// </summary>
	private int total_score;
	private int FINAL_score;
	private int HITS_score;
	private int AIM_score;
	
	/// <summary>
	/// The _go_ahead flags mark a stage as running. The hits and aim flags stay true for the many
	/// frames of their count-up; the special flags last a single frame.
	/// </summary>
	private bool HITS_go_ahead = false;
	private bool AIM_go_ahead = false;
	private bool SP1_go_ahead = false;
	private bool SP2_go_ahead = false;
	private bool SP3_go_ahead = false;
	private bool STARS_go_ahead = false;

	/// <summary>
	/// These fall from the wave's hits and aim percentage to zero during the count-up, and the
	/// remaining value is shown beside each row.
	/// </summary>
	private int HITS_start;
	private int AIM_start;
	private int AIM_total;

    public Animator scoreanim;
	/// <summary>
	/// Whole second of timer seen on the previous frame, used to light the star once when that
	/// second changes.
	/// </summary>
	private int last_second;

	public GameObject Sello_wave;
	public GameObject Sello_completed;
	public GameObject[] Completed_stage_image;
	public GameObject Completed_stage_name;
	public Text completed_message;
	public GameObject Completed_text;
	public GameObject back_unlocked_text;
	public GameObject push_text;

	public GameObject locked;
	public GameObject unlocked;
	/// <summary>
	/// unlocked_on keeps the unlock step from firing twice. audio_completada_on does the same for
	/// the completion sound and is reset in OnEnable.
	/// </summary>
	private bool unlocked_on = false;
	private bool audio_completada_on = false;

	[Tooltip ("0 ENG 1 ESP 2 GER 3 FRA 4 ITA")]
	public int LANGUAGE;

	/// <summary>
	/// Seconds of TIMER_score at which each stage fires. Hits is fixed at second 10. The later
	/// stages start at 999, out of reach, and are overwritten when the stage before them ends: aim
	/// two seconds after hits, headshots two after aim, then one second apart, and the star in the
	/// same second as lives.
	/// </summary>
	private int time_UNLOCK = 4;
	private int time_COMPLETADA_audio = 6;
	private int time_HITS = 10;
	private int time_AIM = 999;
	private int time_SPECIAL1 = 999;
	private int time_SPECIAL2 = 999;
	private int time_SPECIAL3 = 999;
	private int time_STARS = 999;

	public Text Hiscore;

	/// <summary>
	/// Starting values only; every enable after the first overwrites them from stage_manager.
	/// </summary>
	private int HShots_total = 2;//para la DEMO 
	private int DKills_total = 1;//para la DEMO
	private int Lives_total = 3;//para la DEMO
	private int HITS_total = 47;//para la DEMO
	private int SHOTS_total = 125; //para la DEMO

	/// <summary>
	/// Each text table holds two entries indexed by LANGUAGE, English first and Spanish second.
	/// </summary>
	private string[] fase1_title = new string[2] {"JUNGLE", "JUNGLA"};
	private string[] fase2_title = new string[2] {"CLIFFS", "ABISMO"};
	private string[] fase3_title = new string[2] {"DESERT", "DESIERTO"};
	private string[] fase4_title = new string[2] {"VOLCANO", "VOLCÁN"};
	private string[] fase5_title = new string[2] {"FORTRESS", "FORTALEZA"};

	private string[] wave_text = new string[2] {"WAVE 1", "OLEADA 1"};
	private string[] wave2_text = new string[2] {"WAVE 2", "OLEADA 2"};
	private string[] hits_text = new string[2] {"HITS", "ACIERTOS"};
	private string[] accu_text = new string[2] {"AIM %", "PUNTERÍA %"};
	private string[] lives_text = new string[2] {"LIVES", "VIDAS"};
	private string[] total_text = new string[2] {"TOTAL", "TOTAL"};
	private string[] points_text = new string[2] {"POINTS", "PUNTOS"};
	private string[] unlock_text = new string[2] {"UNLOCKED", "DESBLOQUEADA"};
	private string[] completed_text = new string[2] {"COMPLETED", "COMPLETADA"};

	private string[] press_text = new string[2] {"PRESS \"ACTION\" TO CONTINUE", "PULSA \"ACCIÓN\" PARA CONTINUAR"};
	private string[] hiscore_text = new string[2] {"NEW HI-SCORE", "NUEVO RÉCORD"};
	private string[] hiscore_simple_text = new string[2] {"HI-SCORE", "RÉCORD"};

	/// <summary>
	/// Colour reused to fade the press prompt: only its alpha changes, copied from trans_press each
	/// frame.
	/// </summary>
	private Color A = Color.white;
	private Text press_message;
	/// <summary>
	/// trans_press is the prompt's alpha and blink_trans_press says whether it is rising.
	/// timing_press counts up to the three seconds after which go_blink_press lets the blink start.
	/// </summary>
	private float trans_press;
	private bool blink_trans_press;
	private float timing_press = 0;
	private bool go_blink_press;
	private int juga;
	private int lev;
	private int lives_max;
	public Transform cam_score;
	public Text Record_text;
	public Text Record_n;
	public Text Record_player;
	private int previous_hiscore;

	public GameObject lock_flash;
	public Text lock_flash_text;
	private int campa2;

	/// <summary>
	/// ticky_scale_counter is the score text's current scale and tick_scale runs the repeating
	/// pulse. Setting ticky_single_counter above zero runs one pulse that ends after 0.22 seconds.
	/// </summary>
	private float ticky_scale_counter = 1f;
	private bool tick_scale = false;
	private float ticky_single_counter = 0f;
	public GameObject star_flash;
	public Text star_flash_text;

	/// <summary>
	/// Copied from main_menu_GAME_SETUP.DEMO in Awake. When it is nonzero and VR_MODE is on, the
	/// score text stays hidden after each pulse, and the record texts give way to the closed and
	/// buy texts.
	/// </summary>
	private int comprada;
	public Text closed;
	public Text oleada_closed;
	public Text buy;
	public GameObject buy_icon;
	private string[] closed_text = new string[2] {"CLOSED", "CERRADA"};
	private string[] buy_text = new string[2] {"BUY TO PLAY ALL MISSIONS AND WAVES, HI-SCORES, PLAYERS... ¡AND DISABLE ADS!", "COMPRA PARA JUGAR A TODAS LAS MISIONES Y OLEADAS, JUGADORES, CLASIFICACIÓN Y ¡SIN ANUNCIOS!"};

	/// <summary>
	/// This wave's hits and aim points alone. They are ceilings, so per-frame steps of 300 or 500
	/// cannot push the shown row totals past them.
	/// </summary>
	private int parcial_HITS_score;
	private int parcial_AIM_score;
	/// <summary>
	/// Lets OnEnable skip its work on the first enable, which follows Awake.
	/// </summary>
	private bool flicky = true;
	private bool first_start = true;

	/// <summary>
	/// Reads the language, shows either the record block or the closed-and-buy block, fills every
	/// label, and looks up the current player, the level and its stored record. The PlayerPrefs
	/// keys carry a 3d suffix when VR_MODE is off.
	/// </summary>
	void Awake () {

		if (FINAL_GAME_MANAGER.Forzar_LANGUAGE == -1) {
			LANGUAGE = PlayerPrefs.GetInt ("Language");
		} else {
			LANGUAGE = FINAL_GAME_MANAGER.Forzar_LANGUAGE;
		}

		LANGUAGE = PlayerPrefs.GetInt ("Language");

		// Both branches below give the same layout unless this value is nonzero and VR_MODE is on.
		// Only then do the record texts and score text hide while the closed wave and buy prompts
		// show.
		comprada = main_menu_GAME_SETUP.DEMO;

		if (comprada == 0) {
			closed.gameObject.SetActive (false);
			oleada_closed.gameObject.SetActive (false);
			buy.gameObject.SetActive (false);
			buy_icon.SetActive (false);

			Record_player.gameObject.SetActive (true);
			Record_n.gameObject.SetActive (true);
			Record_text.gameObject.SetActive (true);
			textos_score [0].gameObject.SetActive (true);
			textos_score [12].gameObject.SetActive (true);
			textos_score [13].gameObject.SetActive (true);

		} else {
	
			if (!start_manager.VR_MODE) {
				closed.gameObject.SetActive (false);
				oleada_closed.gameObject.SetActive (false);
				buy.gameObject.SetActive (false);
				buy_icon.SetActive (false);

				Record_player.gameObject.SetActive (true);
				Record_n.gameObject.SetActive (true);
				Record_text.gameObject.SetActive (true);
				textos_score [0].gameObject.SetActive (true);
				textos_score [12].gameObject.SetActive (true);
				textos_score [13].gameObject.SetActive (true);

			} else {

				closed.gameObject.SetActive (true);
				oleada_closed.gameObject.SetActive (true);
				buy.gameObject.SetActive (true);
				buy_icon.SetActive (true);

				Record_player.gameObject.SetActive (false);
				Record_n.gameObject.SetActive (false);
				Record_text.gameObject.SetActive (false);
				textos_score [0].gameObject.SetActive (false);
				textos_score [12].gameObject.SetActive (false);
				textos_score [13].gameObject.SetActive (false);

			}
		}

		// textos_score is reached by fixed index, so the scene array must keep this order: 0
		// running score, 1 to 8 the hits and aim rows, 9 to 14 labels, 15 the wave, 16 completed,
		// and 17 the press prompt.
		press_message = push_text.GetComponent<Text>();
		textos_score [17].text = press_text [LANGUAGE]; 

		textos_score [9].text = hits_text [LANGUAGE];
		textos_score [10].text = accu_text [LANGUAGE];
		textos_score [11].text = lives_text [LANGUAGE];
		textos_score [12].text = total_text [LANGUAGE];
		textos_score [13].text = points_text [LANGUAGE];
		textos_score [14].text = unlock_text [LANGUAGE];
		textos_score [16].text = completed_text [LANGUAGE];

		closed.text = closed_text [LANGUAGE];
		oleada_closed.text = wave2_text [LANGUAGE];
		buy.text = buy_text [LANGUAGE];

		Hiscore.text = hiscore_text [LANGUAGE];

		Record_text.text = hiscore_simple_text [LANGUAGE];

		lock_flash_text.text = unlock_text [LANGUAGE];

		if (!start_manager.VR_MODE) {//juega tipo 3D
			
			juga = PlayerPrefs.GetInt ("CurrentPlayer3d");
			active_P.text = PlayerPrefs.GetString ("P" + juga.ToString () + "name3d");

			// With TYPE_of_GAME 0 the level comes from launch_card.launch_counter. Otherwise it is
			// the player's saved level plus one, so a saved 2 gives level 3 and the DESERT title.
			if (launch_card.TYPE_of_GAME == 0) {
				lev = launch_card.launch_counter;
            } else {
				lev = PlayerPrefs.GetInt ("P" + juga.ToString () + "level3d") + 1;
            }

			// Levels 5 and up share the fifth title; a level below 1 leaves the stage text as set
			// in the scene.
			if (lev == 1) {
				stage_text.text = fase1_title [LANGUAGE];
            }

			if (lev == 2) {
				stage_text.text = fase2_title [LANGUAGE];
            }

			if (lev == 3) {
				stage_text.text = fase3_title [LANGUAGE];
            }

			if (lev == 4) {
				stage_text.text = fase4_title [LANGUAGE];
            }

			if (lev >= 5) {
				stage_text.text = fase5_title [LANGUAGE];
            }

			// The level record is stored under two keys, the holder's player number and the score.
			// The holder's name is then read from that player's name key.
			int record_holder = PlayerPrefs.GetInt ("L" + lev.ToString () + "HIname3d");
			previous_hiscore = PlayerPrefs.GetInt ("L" + lev.ToString () + "HI3d");
			Record_n.text = previous_hiscore.ToString();

			Record_player.text = PlayerPrefs.GetString ("P" + record_holder.ToString () + "name3d");

		} else {

			juga = PlayerPrefs.GetInt ("CurrentPlayer");
			active_P.text = PlayerPrefs.GetString ("P" + juga.ToString () + "name");

			if (launch_card.TYPE_of_GAME == 0) {
				lev = launch_card.launch_counter;
			} else {
				lev = PlayerPrefs.GetInt ("P" + juga.ToString () + "level") + 1;
			}

			if (lev == 1) {
				stage_text.text = fase1_title [LANGUAGE];
			}

			if (lev == 2) {
				stage_text.text = fase2_title [LANGUAGE];
			}

			if (lev == 3) {
				stage_text.text = fase3_title [LANGUAGE];
			}

			if (lev == 4) {
				stage_text.text = fase4_title [LANGUAGE];
			}

			if (lev >= 5) {
				stage_text.text = fase5_title [LANGUAGE];
			}


			int record_holder = PlayerPrefs.GetInt ("L" + lev.ToString () + "HIname");
			previous_hiscore = PlayerPrefs.GetInt ("L" + lev.ToString () + "HI");
			Record_n.text = previous_hiscore.ToString ();

			Record_player.text = PlayerPrefs.GetString ("P" + record_holder.ToString () + "name");
		}

		// Turned on here whichever branch ran above.
		Record_n.gameObject.SetActive (true);
		Record_player.gameObject.SetActive (true);
		
		// No stored record yet: the holder name is blanked, and the number shows "0", or nothing
		// in VR_MODE.
		if (previous_hiscore == 0) {

			if (start_manager.VR_MODE) {
				Record_n.text = string.Empty;
			} else {
				Record_n.text = "0";
			}

			Record_player.text = string.Empty; 
		}
	}

	/// <summary>
	/// Each enable after the first prepares one wave's results. It faces the panel like cam_score,
	/// resets every stage flag and counter, picks the panels for the wave and game type, computes
	/// the wave's points and saves records.
	/// </summary>
	void OnEnable() {

		if (first_start) {
			first_start = false;
			
		} else {

			//pos 3d y rotacion
			transform.position = cam_score.position;
			transform.rotation = cam_score.rotation;

			audio_completada_on = false;

			push_text.SetActive (true);

			// Restarts the press prompt invisible; Update begins blinking it three seconds later.
			timing_press = 0;
			go_blink_press = false;
			A.a = 0;
			press_message.color = A;
			blink_trans_press = true;
			trans_press = 0;

			tick_scale = false;
			ticky_scale_counter = 1;
			ticky_single_counter = 0;

			// wave_n 0 shows the first wave label; any other value shows the second.
			if (stage_manager.wave_n == 0) {
				textos_score [15].text = wave_text [LANGUAGE]; 
			} else {
				textos_score [15].text = wave2_text [LANGUAGE]; 
    		}

			Headshots_points.text = "0";
			Doublekills_points.text = "0";
			Lives_points.text = "0";

			Headshots_GO.SetActive (false);
			Doublekills_GO.SetActive (false);
			Lives_GO.SetActive (false);
			
			HShots_total = 0;
			DKills_total = 0;
			Lives_total = 0;

			HITS_start = 0;
			AIM_start = 0;

			HITS_total = 0;
			AIM_total = 0;
			SHOTS_total = 0;
			HITS_score = 0;
			AIM_score = 0;
			
			HITS_stop_count = false;
			AIM_stop_count = false;

			SP1_stop_count = false;
			SP2_stop_count = false;
			SP3_stop_count = false;
			STARS_stop_count = false;

			HITS_go_ahead = false; 
			AIM_go_ahead = false;
			SP1_go_ahead = false;
			SP2_go_ahead = false;
			SP3_go_ahead = false;
			STARS_go_ahead = false;

			TIMER_score = 0;

			if (!start_manager.VR_MODE) {

				campa2 = PlayerPrefs.GetInt ("P" + juga.ToString () + "campaign_started3d");

			} else {

				campa2 = PlayerPrefs.GetInt ("P" + juga.ToString () + "campaign_started");

			}
			
			// campa2 below 2 leaves the lock shown so Update can play the unlock later; at 2 or
			// more the level shows as already unlocked.
			if (campa2 < 2) {
				unlocked_on = false;
			} else {
				unlocked_on = true;
				locked.SetActive (false);
				unlocked.SetActive (true);
			}

			// Completed_stage_image needs at least six entries and is indexed by lev below, so lev
			// must stay under its length.
			for (int i = 0; i < 6; i++) {
				Completed_stage_image [i].SetActive (false);

			}
			
			// The first wave, and the second wave in TYPE_of_GAME 0, show the wave stamps. The
			// second wave of TYPE_of_GAME 1 instead shows the stage picture, a completed message
			// and the lock panel.
			if (stage_manager.wave_n == 0) {
				Sello_wave.SetActive (true);
				Sello_completed.SetActive (true);
				Completed_stage_name.SetActive (false);
				Completed_text.SetActive (false);
				locked.SetActive (false);
				unlocked.SetActive (false);
				back_unlocked_text.SetActive (false);
			}

			if (stage_manager.wave_n == 1 && launch_card.TYPE_of_GAME == 0) {
				Sello_wave.SetActive (true);
				Sello_completed.SetActive (true);
				Completed_stage_name.SetActive (false);
				Completed_text.SetActive (false);
				locked.SetActive (false);
				unlocked.SetActive (false);
				back_unlocked_text.SetActive (false);

			}

			if (stage_manager.wave_n == 1 && launch_card.TYPE_of_GAME == 1) {
				Completed_stage_image [lev].SetActive (true);
				Sello_wave.SetActive (false);
				Sello_completed.SetActive (false);

				completed_message.text = wave2_text [LANGUAGE] + " " + completed_text [LANGUAGE];

				Completed_stage_name.SetActive (true);
				Completed_text.SetActive (true);

				if (campa2 < 2) {
					locked.SetActive (true);
                }
				
				if (campa2 < 2) {
					unlocked.SetActive (false);
				}

				back_unlocked_text.SetActive (true);

			}

			// Only up to five lives count toward the bonus, so 7 lives give 5 × 2000 = 10000 while
			// the lives row still shows 7.
			Lives_total = stage_manager.lives_n;
			lives_max = Lives_total;
			if (lives_max > 5) {
				lives_max = 5;
			}
			
			HShots_total = stage_manager.HEADSHOTS_wave_n;
			DKills_total = stage_manager.DOUBLEKILL_wave_n;
			
			HITS_total = stage_manager.HITS_wave_n;
			SHOTS_total = stage_manager.SHOTS_wave_n;
			if (SHOTS_total == 0) {
				SHOTS_total = 1;
			}
			
			// Shots are forced to at least 1 above, so a wave with no shots never divides by zero.
			// With 47 hits and 125 shots, 37.6 rounds to 38.
			AIM_total = Mathf.RoundToInt (((float)HITS_total / (float)SHOTS_total) * 100);
			
			// The countdown counters start from the full values and fall to zero in steps of
			// step_int.
			HITS_start = HITS_total;
			AIM_start = AIM_total;
			
			textos_score [1].text = HITS_start.ToString ();
			textos_score [5].text = AIM_start.ToString ();

			textos_score [4].text = HITS_value.ToString ();
			textos_score [8].text = AIM_value.ToString ();
			textos_score [2].text = "0";
			textos_score [6].text = "0";
			
			Headshots.text = HShots_total.ToString ();
			Doublekills.text = DKills_total.ToString ();
			Lives.text = Lives_total.ToString ();
			
			// total_score takes the score carried from earlier enables before FINAL_score grows,
			// so the count-up starts from the old total. For example, 47 hits, 38% aim, 2
			// headshots, 1 double kill and 3 lives add 7050 + 9500 + 2000 + 1500 + 6000 = 26050.
			total_score = FINAL_score;
			
			FINAL_score = FINAL_score + ((HITS_total * HITS_value) + (AIM_total * AIM_value) + (HShots_total * 1000) + (DKills_total * 1500) + (lives_max * 2000));
			
			parcial_HITS_score = HITS_total * HITS_value;
			parcial_AIM_score = AIM_total * AIM_value;
			
			Debug.Log ("TOTAL_score          ON ENABLE");
			Debug.Log (total_score);
			
			Debug.Log ("FINAL_score justo tras calculo  le suma el anterior total score         ON ENABLE");
			Debug.Log (FINAL_score);
			
			// Records are written only at the end of wave_n 1, and only when FINAL_score beats the
			// value already stored.
			if (stage_manager.wave_n == 1) {

				// The plain key is read first, then replaced by the 3d key when VR_MODE is off.
				int mem_stars = PlayerPrefs.GetInt ("P" + juga.ToString () + "L" + lev.ToString () + "_score");
				if (!start_manager.VR_MODE) {
					mem_stars = PlayerPrefs.GetInt ("P" + juga.ToString () + "L" + lev.ToString () + "_score3d");
				}

				if (FINAL_score > mem_stars) {
					
					if (!start_manager.VR_MODE) {
						PlayerPrefs.SetInt ("P" + juga.ToString () + "L" + lev.ToString () + "_score3d", FINAL_score);
					} else {
						PlayerPrefs.SetInt ("P" + juga.ToString () + "L" + lev.ToString () + "_score", FINAL_score);
					}
                }

    			//copia en "HI"
				if (FINAL_score > previous_hiscore) {

					// previous_hiscore was read in Awake; Update also compares against it to
					// decide the star and record flash.
					if (!start_manager.VR_MODE) {
						PlayerPrefs.SetInt ("L" + lev.ToString () + "HIname3d", juga);
						PlayerPrefs.SetInt ("L" + lev.ToString () + "HI3d", FINAL_score);
					} else {
						PlayerPrefs.SetInt ("L" + lev.ToString () + "HIname", juga);
						PlayerPrefs.SetInt ("L" + lev.ToString () + "HI", FINAL_score);
					}
                    
                }
            }
			
			//SCORE primero
			textos_score [0].text = total_score.ToString ();
			
			//apaga estrellas
			if (stage_manager.wave_n == 1) {
				// These loops touch stars[0] only. Its animator's out flag is cleared before the
				// star hides, ready for a later lighting.
				for (int i = 0; i < 1; i++) {
					if (stars [i].gameObject.activeSelf) {
						Animator anim = stars [i].GetComponent<Animator> ();
						anim.SetBool ("out", false);
					}
				}

				//oculta estrellas
				for (int i = 0; i < 1; i++) {
					stars [i].SetActive (false);
    			}

			}
		
			// Unless the Purchased flag is 1, the record number and holder show a single space.
			if (PlayerPrefs.GetInt ("Purchased")==0) {
				Record_n.text = " ";
				Record_player.text = " ";
			}
		}
	}
	
	/// <summary>
	/// Each frame fades the press prompt and pulses the score text. It then either shows the final
	/// score once the animator's score_out flag is set, or advances the timed stages and their
	/// count-ups.
	/// </summary>
	void Update () {
		
		//para el grisin que aparece psta el final del SCORE
		timing_press += Time.deltaTime;
		
		// After three seconds the alpha rises and falls at two units a second, so one blink from 0
		// up past 1 and back under 0 takes about one second.
		if (timing_press>3) {
			go_blink_press = true;
		}
		
		if (blink_trans_press == true && go_blink_press == true) {
			
			trans_press += Time.deltaTime * 2;
			
			if (trans_press > 1) {
				blink_trans_press = false;
			}
		}
		
		if (blink_trans_press == false && go_blink_press == true) {
			
			trans_press -= Time.deltaTime * 2;
			
			if (trans_press < 0) {
				blink_trans_press = true;
			}
		}
		
		A.a = trans_press;
		press_message.color = A;
		
		//ticky-para el ticky scale del score
		if (ticky_single_counter>0) { //para el efecto tick
			
			// A single pulse: tick_scale runs for 0.22 seconds, then the scale returns to 1 and
			// the score text reappears unless it is kept hidden for the VR case.
			tick_scale = true;
			
			ticky_single_counter += Time.deltaTime;
			
			if (ticky_single_counter > .22) {
				ticky_single_counter = 0;
				tick_scale = false;
				ticky_scale_counter = 1;
				textos_score[0].gameObject.transform.localScale = new Vector3(ticky_scale_counter, ticky_scale_counter, ticky_scale_counter);

				if (comprada == 0 || !start_manager.VR_MODE) {
					textos_score [0].gameObject.SetActive (true);
				}
    		}
		}
		
		
		// The scale grows at 2 per second and wraps from 1.2 back to 1, a pulse about every 0.1
		// seconds. The text hides on frames where the scale lands between 1.16 and 1.19.
		if (tick_scale) { // tambien si es el tick-scale grisin
			
			textos_score[0].gameObject.transform.localScale = new Vector3(ticky_scale_counter, ticky_scale_counter, ticky_scale_counter);
			ticky_scale_counter += Time.deltaTime * 2;
			
			if (ticky_scale_counter > 1.16f && ticky_scale_counter < 1.19f) {
				textos_score [0].gameObject.SetActive (false);
			}
			
			if (ticky_scale_counter > 1.2f) {
				ticky_scale_counter = 1;

				if (comprada == 0 || !start_manager.VR_MODE) {
					textos_score [0].gameObject.SetActive (true);
				}
    		}
		}
		
		//parar  ticky-scale
		if (scoreanim.GetBool("score_out")) {
			
			//ESTE ES EL QUE SE QUEDA ESCRITO EL SCORE FINAL
			textos_score [0].text = FINAL_score.ToString ();
			
			// With score_out set, the final score is shown and the flashes are chosen. The record
			// flash needs Purchased 1, wave_n 1 and a score above the stored record. The unlock
			// flash needs TYPE_of_GAME 1, campa2 below 2 and wave_n 1.
			star_flash_text.text = hiscore_text [LANGUAGE];
			lock_flash_text.text = unlock_text [LANGUAGE];

			if (PlayerPrefs.GetInt ("Purchased") == 1 && stage_manager.wave_n == 1 && FINAL_score > previous_hiscore) {
				star_flash.SetActive (true);
			}

			if (launch_card.TYPE_of_GAME == 1 && campa2 < 2 && stage_manager.wave_n == 1) {
				lock_flash.SetActive (true);
			}

		} else {
			// Without score_out the text follows the running count.
			textos_score [0].text = total_score.ToString ();
		}
		
		//apaga estrellas
		if (scoreanim.GetBool("score_out") && stage_manager.wave_n == 1) {
			// During score_out on wave_n 1, stars[0] gets its out flag and the return stops the
			// timed stages; on other waves they keep running.
			for (int i = 0; i < 1; i++) {
				if (stars [i].gameObject.activeSelf) {
					Animator anim = stars [i].GetComponent<Animator> ();
					anim.SetBool ("out", true);
				}
			}
			return;
		}
		
		
		//aqui el TIMER y el aumento de score a base de pasar tiempo
		TIMER_score += Time.deltaTime;
		
		
		//COMPLETADA
		if (launch_card.TYPE_of_GAME == 0) {

			// In TYPE_of_GAME 0 the completion sound plays once in second 6 of wave_n 0 or 1.
			// Other game types instead unlock in second 4 of wave_n 1 when campa2 is below 2.
			if (Mathf.CeilToInt (TIMER_score) == time_COMPLETADA_audio && audio_completada_on == false && stage_manager.wave_n == 0) {
				
				audio_completada_on = true;
				Play_audio_completada();
			}

			if (Mathf.CeilToInt (TIMER_score) == time_COMPLETADA_audio && audio_completada_on == false && stage_manager.wave_n == 1) {
				
				audio_completada_on = true;
				Play_audio_completada();
			}

		} else if (campa2 < 2 && Mathf.CeilToInt (TIMER_score) == time_UNLOCK && unlocked_on == false && stage_manager.wave_n == 1) {

				locked.SetActive (false);
				unlocked.SetActive (true);
				unlocked_on = true;
				lock_flash.SetActive (true);

				Play_unlock();
		}

		// aciertos
		if (Mathf.CeilToInt (TIMER_score) == time_HITS && HITS_go_ahead == false && HITS_stop_count == false) {
			// Starts the hits count-up in second 10; the tick sound loops only when there is
			// something to count.
			HITS_stop_count = true;
			HITS_go_ahead = true;
			
			if (HITS_total > 0) {
				score_audio_source.loop = true;
				Play_tick ();
			}
			
			// Counting two per frame, 47 hits reach zero after 24 frames (47, 45, ... 1, then -1
			// clamped to 0).
			step_int = 2;
		}
		
		// AIM
		
		if (Mathf.CeilToInt (TIMER_score) == time_AIM && AIM_go_ahead == false && AIM_stop_count == false) {
			// Fires at the second written when the hits count-up ends.
			AIM_stop_count = true;
			AIM_go_ahead = true;
			
			if (AIM_total > 0) {
				score_audio_source.loop = true;
			}
			if (AIM_total > 0) {
				Play_tick ();
			}
			
			step_int = 2;
		}
		
		// SP1
		if (Mathf.CeilToInt (TIMER_score) == time_SPECIAL1 && SP1_go_ahead == false && SP1_stop_count == false) {
			
			// The trigger clears any single pulse; the apply step further down may start a new one
			// in the same frame.
			ticky_single_counter = 0;
			SP1_stop_count = true;
			SP1_go_ahead = true;
			Play_tick ();
		}
		
		// SP2
		if (Mathf.CeilToInt (TIMER_score) == time_SPECIAL2 && SP2_go_ahead == false && SP2_stop_count == false) {
			
			
			ticky_single_counter = 0;
			SP2_stop_count = true;
			SP2_go_ahead = true;
			Play_tick ();
		}
		
		// SP3
		if (Mathf.CeilToInt (TIMER_score) == time_SPECIAL3 && SP3_go_ahead == false && SP3_stop_count == false) {
			
			ticky_single_counter = 0;
			SP3_stop_count = true;
			SP3_go_ahead = true;
			
			// The lives stage plays the special sound instead of the tick.
			Play_special ();
		}
		
		//STARS
		if (Mathf.CeilToInt (TIMER_score) == time_STARS && STARS_go_ahead == false && STARS_stop_count == false) {
			// Set to the second written by the lives stage. It only lights the star when wave_n 1
			// beats the stored record.
			STARS_stop_count = true;
			STARS_go_ahead = true;
		}
		
		
		//aqui se ejecuta el CouNTUP de los aciertos y el total score
		if (HITS_start >= 0 && HITS_go_ahead == true) {
			
			// Each frame adds step_int × HITS_value (300) to both the row and the running total,
			// clamped to parcial_HITS_score and FINAL_score. With 47 hits, 24 steps give 7200,
			// which is clamped to 7050.
			tick_scale = true;
			
			if (flicky == true) {
				HITS_score = HITS_score + (step_int * HITS_value);
				total_score = total_score + (step_int * HITS_value);
				
				if (total_score > FINAL_score) {
					total_score = FINAL_score;
				}
				
				HITS_start = HITS_start - step_int;
			} else {
				flicky = true;
			}
			
			if (HITS_score > parcial_HITS_score) {
				HITS_score = parcial_HITS_score;
			}
			
			if (HITS_start < 0) {
				HITS_start = 0;
			}
			
			textos_score [2].text = HITS_score.ToString ();
			
			// Ending the hits count blanks the remaining text, stops the pulse at scale 1, ends
			// the sound loop and schedules aim two seconds on. With zero hits this runs on the
			// first frame.
			if (HITS_start == 0 || HITS_total == 0) {
				if (comprada == 0 || !start_manager.VR_MODE) {
					textos_score [0].gameObject.SetActive (true);
				}
				textos_score [3].text = string.Empty;
				HITS_go_ahead = false;
				time_AIM = Mathf.CeilToInt (TIMER_score) + 2;
				HITS_score = HITS_total * HITS_value;
				tick_scale = false;
				ticky_scale_counter = 1;
				textos_score[0].gameObject.transform.localScale = new Vector3(ticky_scale_counter, ticky_scale_counter, ticky_scale_counter);
				if (comprada == 0 || !start_manager.VR_MODE) {
					textos_score [0].gameObject.SetActive (true);
				}
				score_audio_source.loop = false;
			}
		}
		
		//aqui se ejecuta el CouNTUP del AIM y el total score
		if (AIM_start >= 0 && AIM_go_ahead == true) {
			
			// Same steps as hits at 500 points a frame: 38% takes 19 frames to reach 0 and gives
			// exactly 9500.
			tick_scale = true;
			
			if (flicky == true) {
				AIM_score = AIM_score + (step_int * AIM_value);
				total_score = total_score + (step_int * AIM_value);
				
				if (total_score > FINAL_score) {
					total_score = FINAL_score;
				}
				
				AIM_start = AIM_start - step_int;
				
			} else {
				flicky = true;
			}
			
			if (AIM_score > parcial_AIM_score) {
				AIM_score = parcial_AIM_score;
			}
			
			textos_score [6].text = AIM_score.ToString ();
			
			if (AIM_start < 0) {
				AIM_start = 0;
			}
			
			// Ending the aim count schedules the headshots stage two seconds later.
			if (AIM_start == 0 || AIM_total == 0) {
				if (comprada == 0 || !start_manager.VR_MODE) {
					textos_score [0].gameObject.SetActive (true);
				}
				textos_score [7].text = string.Empty;
				tick_scale = false;
				ticky_scale_counter = 1;
				textos_score[0].gameObject.transform.localScale = new Vector3(ticky_scale_counter, ticky_scale_counter, ticky_scale_counter);
				if (comprada == 0 || !start_manager.VR_MODE) {
					textos_score [0].gameObject.SetActive (true);
				}
				AIM_go_ahead = false;
				time_SPECIAL1 = Mathf.CeilToInt (TIMER_score) + 2;
				AIM_score = AIM_total * AIM_value;
				score_audio_source.loop = false;
			}
		}
		
		// Special stages complete in one frame. Each adds its whole bonus to total_score, shows
		// its row and schedules the next stage one second on. A pulse plays only if the count is
		// nonzero.
		if (SP1_go_ahead == true) {

			if (HShots_total != 0) {
				ticky_single_counter = .1f;
			}
			
			SP1_go_ahead = false;
			time_SPECIAL2 = Mathf.CeilToInt (TIMER_score) + 1;
			total_score = total_score + (HShots_total * 1000);
			
			if (total_score > FINAL_score) {
				total_score = FINAL_score; 
			}

			Headshots_points.text = (HShots_total * 1000).ToString();
			
			Headshots_GO.SetActive (true);
		}
		
		if (SP2_go_ahead == true) {

			if (DKills_total != 0) {
				ticky_single_counter = .1f;
			}

			SP2_go_ahead = false;
			time_SPECIAL3 = Mathf.CeilToInt (TIMER_score) + 1;
			total_score = total_score + (DKills_total * 1500);
			
			if (total_score > FINAL_score) {
				total_score = FINAL_score; 
			}
			
			Doublekills_points.text = (DKills_total * 1500).ToString();
			
			Doublekills_GO.SetActive (true);
		}
		
		// Lives always pulse, even at zero lives. This stage sets the star stage to the current
		// second, so the star can fire on the very next frame.
		if (SP3_go_ahead == true) {
			
			ticky_single_counter = .1f;

			SP3_go_ahead = false;
			time_STARS = Mathf.CeilToInt (TIMER_score);
			total_score = total_score + (lives_max * 2000);
			
			if (total_score > FINAL_score) {
				total_score = FINAL_score; 
			}
			
			Lives_points.text = (lives_max * 2000).ToString();
			
			Lives_GO.SetActive (true);
		}

		//esperando a que se aparezcan las estrellas para hallar el nuevo total score
		if (STARS_go_ahead == true && stage_manager.wave_n == 1 && FINAL_score > previous_hiscore) {

			// On a new record the stored record texts give way to the star.
			Record_text.gameObject.SetActive (false);
			Record_n.gameObject.SetActive (false);
			Record_player.gameObject.SetActive (false);

			// Starting from 0, timer keeps seconds at 0 for about a second. The star lights and
			// sounds once when seconds turns 1, after which STARS_go_ahead clears.
			int seconds =  Mathf.FloorToInt(timer);
			
			if (seconds != last_second && seconds > 0) {//en el primer segundo no se encenderia nada si no es > 0
				stars[0].SetActive(true);
				Play_star_score ();

				if (PlayerPrefs.GetInt ("Purchased") == 1) {
					star_flash.SetActive (true);
				}
				
				star_flash_text.text = hiscore_text [LANGUAGE];
				
			}
			
			last_second = seconds;
			
			timer += Time.deltaTime;
			
			if (seconds > 0) {
				STARS_go_ahead = false;
			}
			
		}
		
		// Remaining counts show while nonzero; the end of each count-up blanks them.
		if (HITS_start != 0) {
			textos_score [3].text = HITS_start.ToString ();
		}
		
		if (AIM_start != 0) {
			textos_score [7].text = AIM_start.ToString ();
		}
	}

	/// <summary>
	/// Each helper swaps the clip on this object's AudioSource, sets full volume and restarts
	/// playback, so a new sound cuts off the previous one.
	/// </summary>
	void Play_tick () {
		
		GetComponent<AudioSource> ().clip =score_count_audio;
		GetComponent<AudioSource> ().volume = 1f;
		GetComponent<AudioSource> ().Play ();
	}
	
	void Play_special () {
		
		GetComponent<AudioSource> ().clip =special_count;
		GetComponent<AudioSource> ().volume = 1f;
		GetComponent<AudioSource> ().Play ();
	}

	void Play_star_score () {
		
		GetComponent<AudioSource> ().clip =star_sfx;
		GetComponent<AudioSource> ().volume = 1f;
		GetComponent<AudioSource> ().Play ();
	}

	void Play_unlock () {
		
		GetComponent<AudioSource> ().clip = unlock;
		GetComponent<AudioSource> ().volume = 1f;
		GetComponent<AudioSource> ().Play ();
	}

	void Play_audio_desbloqueada () {
		
		GetComponent<AudioSource> ().clip =desbloqueada;
		GetComponent<AudioSource> ().volume = 1f;
		GetComponent<AudioSource> ().Play ();
	}

	void Play_audio_completada () {
		
		GetComponent<AudioSource> ().clip =completada;
		GetComponent<AudioSource> ().volume = 1f;
		GetComponent<AudioSource> ().Play ();
	}
}
