/*
 * Drives the launch menu. Its button handlers set the static launch_counter and the chosen flag.
 * Update then fades the screen and menu audio to black, shows an interstitial ad in non-VR mode
 * when "Purchased" is 0, and loads the scene for launch_counter. Toggle handlers store per-mode
 * options in PlayerPrefs or in static fields that later scenes read. The ad callbacks only set
 * flags, and Update polls those flags to decide when to leave the menu.
 */
using UnityEngine;


using UnityEngine.SceneManagement;

using UnityEngine.UI;






public class launch_card: MonoBehaviour {



	/// <summary>
	/// 0 loads the intro scene, 1 to 5 load the stage scenes, and 9 means continue the campaign.
	/// The intro scripts read 9 to work out the player's next level.
	/// </summary>
	public static int launch_counter;

	/// <summary>
	/// Copies launch_counter when a scene is loaded, except that 0 is stored as 9.
	/// </summary>
	public static int launch_counter_no_intro;


	public AudioSource sfx;



	float fade_alpha;

	public Image fade;
	Color fade_color;

	Color colorToFadeTo;

	bool chosen;

	float chosen_fader;



	public AudioClip[] main_menu_sfx;

	public AudioSource dinos_left;
	public AudioSource dinos_right;
	public AudioSource dinos_front;



	/// <summary>
	/// These statics hold the toggle states across scene loads, and Start restores the second-wave
	/// and sort toggles from them.
	/// </summary>
	public static bool view_intro;

	public static bool second_wave;
	public Toggle intro;
	public Toggle second;
	public Toggle ordena;



	public static bool menu_ordena;



	public Text hide_targ;
	public Text intro_once;

	/// <summary>
	/// Both text arrays are indexed by the Language pref, so only 0 and 1 are valid values.
	/// </summary>
	string[] hide_targ_texto = new string[]{ 
		"HIDE\nTARGETS",
		"OCULTAR\nDIANAS"

	};
	string[] intro_once_texto = new string[]{ 
		"VIEW INTROS\nONLY ONCE",
		"VER INTROS\nUNA SOLA VEZ"

	};


	int LANGUAGE;


	public GameObject target_novr;
	MeshRenderer meshRenderer;



	public GameObject ad_bar;

	public GameObject barra;

	/// <summary>
	/// Ensures the ad bar is shown only once, on the first frame after the fade ends.
	/// </summary>
	bool antes_de_fade = true;

	bool ad_loaded;
	bool ad_is_open;
	bool ad_closed;
	bool ad_was_closed;
	bool ad_was_loaded;

	/// <summary>
	/// Set when an earlier session left "ad_loaded" at 1. In that case the ad counts as ready, and
	/// the loaded event is never subscribed.
	/// </summary>
	bool ad_preloaded;




	int purchased_launch;

	/// <summary>
	/// Lets the black overlay and the campaign check run once per choice.
	/// </summary>
	bool chosen_off = true;


	public GameObject check_hide_targets;
	public GameObject check_intros_once;
	public GameObject black;




		/// <summary>
		/// Each callback removes itself, so a later ad event cannot set its flag again.
		/// </summary>
		void OnInterstisialsOpen () {
		GoogleMobileAd.OnInterstitialOpened -= OnInterstisialsOpen;

			ad_is_open = true;
		}

		void OnInterstisialsClosed () {
		
		GoogleMobileAd.OnInterstitialClosed -= OnInterstisialsClosed;

			ad_closed = true;

		}

		void OnInterstisialsLoaded () {

			GoogleMobileAd.OnInterstitialLoaded -= OnInterstisialsLoaded;

			ad_loaded = true;
		}

		/// <summary>
		/// If loading fails, every handler is removed and ad_closed is set, so Update moves on to
		/// the scene load without an ad.
		/// </summary>
		void OnInterstisialsFailed (int errorCode) {

			GoogleMobileAd.OnInterstitialLoaded -= OnInterstisialsLoaded;
			GoogleMobileAd.OnInterstitialOpened -= OnInterstisialsOpen;
			GoogleMobileAd.OnInterstitialClosed -= OnInterstisialsClosed;
			GoogleMobileAd.OnInterstitialFailedLoading -= OnInterstisialsFailed;

			ad_closed = true;
		}






	// Use this for initialization

	void Start () {


		purchased_launch = PlayerPrefs.GetInt ("Purchased");


		// Ad events are hooked only in non-VR mode without a purchase. VR and purchased launches
		// never subscribe.
		if (start_manager.VR_MODE == false) {
			target_novr.SetActive (true);
			if (purchased_launch == 0) {
				if (PlayerPrefs.GetInt ("ad_loaded") == 0) {
					GoogleMobileAd.OnInterstitialLoaded += OnInterstisialsLoaded;
					GoogleMobileAd.OnInterstitialOpened += OnInterstisialsOpen;
					GoogleMobileAd.OnInterstitialClosed += OnInterstisialsClosed;
					GoogleMobileAd.OnInterstitialFailedLoading += OnInterstisialsFailed;
					GoogleMobileAd.LoadInterstitialAd ();
				} else {
					GoogleMobileAd.OnInterstitialOpened += OnInterstisialsOpen;
					GoogleMobileAd.OnInterstitialClosed += OnInterstisialsClosed;
					GoogleMobileAd.OnInterstitialFailedLoading += OnInterstisialsFailed;
					ad_preloaded = true;
					PlayerPrefs.SetInt ("ad_loaded", 0);
					ad_loaded = true;
				}

			}
		}


		LANGUAGE =	PlayerPrefs.GetInt ("Language");
		hide_targ.text = hide_targ_texto [LANGUAGE].ToString();
		intro_once.text = intro_once_texto [LANGUAGE].ToString();




		// On the first run both checkmarks are hidden and the flag is set. Later runs mirror the
		// mode's saved prefs into the checkmarks.
		if (PlayerPrefs.GetInt ("no_first_execution") == 0) {
			
			check_intros_once.SetActive (false);
		check_hide_targets.SetActive (false);


			PlayerPrefs.SetInt ("no_first_execution", 1);


		} else {

			if (start_manager.VR_MODE == false) {


				if (PlayerPrefs.GetInt ("intros_yes_no3d") == 1) {
					check_intros_once.SetActive (true);
				} else {
					check_intros_once.SetActive (false);
				}

				if (PlayerPrefs.GetInt ("hide_targets3d") == 1) {
					check_hide_targets.SetActive (true);
				} else {
					check_hide_targets.SetActive (false);
				}

			} else {

				if (PlayerPrefs.GetInt ("intros_yes_no") == 1) {
					check_intros_once.SetActive (true);
				} else {
					check_intros_once.SetActive (false);
				}

				if (PlayerPrefs.GetInt ("hide_targets") == 1) {
					check_hide_targets.SetActive (true);
				} else {
					check_hide_targets.SetActive (false);
				}

			}
		}


		if (second_wave == true) {
			second.isOn = true;
		}

		if (menu_ordena == true) {
			ordena.isOn = true;
		}




	}

	// Update is called once per frame


	void Update () {




		if (chosen == true) {

			if (chosen_off == true) {
				chosen_off = false;

				if (black.activeSelf == false) {
					black.SetActive (true);
				}


				if (start_manager.VR_MODE == false) {
					
					// A campaign whose started flag is still 0 becomes launch 0, which sends the
					// player to the intro scene instead of the island menu.
					if (TYPE_of_GAME == 1 && PlayerPrefs.GetInt ("P" + main_menu_GAME_SETUP.PLAYER_ACTIVE + "campaign_started3d") == 0) {

						launch_counter = 0;


					}
					
				} else {
				
					if (TYPE_of_GAME == 1 && PlayerPrefs.GetInt ("P" + main_menu_GAME_SETUP.PLAYER_ACTIVE + "campaign_started") == 0) {

						launch_counter = 0;


					}
				}




			}


			// The alpha and the timer both rise at 1 per second, and each audio volume falls at 1
			// per second. A volume of 1 reaches 0 just before the 1.1 s check below.
			chosen_fader += Time.deltaTime;

			sfx.volume -=Time.deltaTime;

			fade_alpha += Time.deltaTime;

			fade.color = new Color (0, 0, 0, fade_alpha);

			dinos_left.volume -= Time.deltaTime;
			dinos_right.volume -= Time.deltaTime;
			dinos_front.volume -= Time.deltaTime;


			if (chosen_fader > 1.1f) {


				if (start_manager.VR_MODE == false) {

					if (antes_de_fade == true) {
						antes_de_fade = false;

						if (purchased_launch == 0) {

							ad_bar.SetActive (true);

						}

					}
				}






				// Purchased launches load at once. Any value other than 1 takes the ad path in the
				// else branch.
				if (purchased_launch == 1) {

					chosen_fader = 0;
					chosen = false;





					if (launch_counter == 9) {

						if (start_manager.VR_MODE == false) {
							
							if (PlayerPrefs.GetInt ("P" + PlayerPrefs.GetInt ("CurrentPlayer3d") + "intro_viewed3d") == 0) {
								
								SceneManager.LoadScene ("0_INTRO");
							} else {
								
								SceneManager.LoadScene ("MENU_ISLAND_VR");
							}
						} else {
							
							if (PlayerPrefs.GetInt ("P" + PlayerPrefs.GetInt ("CurrentPlayer") + "intro_viewed") == 0) {
								
								SceneManager.LoadScene ("0_INTRO");
							} else {
								
								SceneManager.LoadScene ("MENU_ISLAND_VR");
							}

						}
					}

				
		// Launch 0 loads "0_INTRO" whether it came from LAUNCH or from the unstarted-campaign
		// check.
		if (launch_counter == 0) {

			SceneManager.LoadScene ("0_INTRO");

		}


					launch_counter_no_intro = launch_counter;

				if (launch_counter == 0) {

					launch_counter_no_intro = 9;

				}


				// The stage scenes map to numbers 1 to 5, so a value of 9 matches none of these
				// branches.
				if (launch_counter == 1) {

					SceneManager.LoadScene ("1_JUNGLE");

				}

				if (launch_counter == 2) {

					SceneManager.LoadScene ("2_BRIDGE");

				}
				if (launch_counter == 3) {

					SceneManager.LoadScene ("3_DESERT");

				}
				if (launch_counter == 4) {

					SceneManager.LoadScene ("4_VOLCANO");

				}

				if (launch_counter == 5) {

					SceneManager.LoadScene ("5_BASE");

				}




				} else {

					// The bar grows by 0.0004 per frame, which acts as an ad timeout. Starting
					// from 0, it fills after 2500 frames, about 42 s at 60 fps, and then forces
					// ad_closed.
					if (start_manager.VR_MODE == false) {
							barra.transform.localScale += new Vector3 (0.0004f, 0.0000f, 0.0000f);

						if (barra.transform.localScale.x >= 1) {
							ad_closed = true;
						}

						// The loaded handler is removed here only when this scene subscribed it.
						// Clearing ad_loaded keeps ShowInterstitialAd to a single call.
						if (ad_loaded == true) {

							if (ad_preloaded == false) {
								GoogleMobileAd.OnInterstitialLoaded -= OnInterstisialsLoaded;
							}

							ad_loaded = false;
							ad_preloaded = false;
							ad_bar.SetActive (false);
							GoogleMobileAd.ShowInterstitialAd ();
						}
					} else {
						// VR mode skips the ad and goes straight to the scene load.
						ad_closed = true;
					}

					// Reached when the ad closes, when loading fails, or when the bar fills. All
					// handlers are removed before the scene loads.
					if (ad_closed == true) {

						GoogleMobileAd.OnInterstitialLoaded -= OnInterstisialsLoaded;
						GoogleMobileAd.OnInterstitialOpened -= OnInterstisialsOpen;
						GoogleMobileAd.OnInterstitialClosed -= OnInterstisialsClosed;
						GoogleMobileAd.OnInterstitialFailedLoading -= OnInterstisialsFailed;



						chosen_fader = 0;
						chosen = false;





						if (launch_counter == 9) {

							if (start_manager.VR_MODE == false) {
								
								if (PlayerPrefs.GetInt ("P" + PlayerPrefs.GetInt ("CurrentPlayer3d") + "intro_viewed3d") == 0) {
									
									SceneManager.LoadScene ("0_INTRO");
								} else {
									
									SceneManager.LoadScene ("MENU_ISLAND_VR");
								}
							} else {
								
								if (PlayerPrefs.GetInt ("P" + PlayerPrefs.GetInt ("CurrentPlayer") + "intro_viewed") == 0) {
									
									SceneManager.LoadScene ("0_INTRO");
								} else {
									
									SceneManager.LoadScene ("MENU_ISLAND_VR");
								}

							}
						}


						if (launch_counter == 0) {

							SceneManager.LoadScene ("0_INTRO");

						}



						launch_counter_no_intro = launch_counter;

						if (launch_counter == 0) {

							launch_counter_no_intro = 9;

						}


						if (launch_counter == 1) {

							SceneManager.LoadScene ("1_JUNGLE");

						}

						if (launch_counter == 2) {

							SceneManager.LoadScene ("2_BRIDGE");

						}
						if (launch_counter == 3) {

							SceneManager.LoadScene ("3_DESERT");

						}
						if (launch_counter == 4) {

							SceneManager.LoadScene ("4_VOLCANO");

						}

						if (launch_counter == 5) {

							SceneManager.LoadScene ("5_BASE");

						}


					}
				}


				}





			}



	}


	/// <summary>
	/// 1 marks a campaign launch and 0 a skirmish. Update uses it only to choose whether to check
	/// the campaign-started flag.
	/// </summary>
	public static int TYPE_of_GAME = 0;






	public void TOG_INTRO () {


		view_intro = intro.isOn;

	}



	/// <summary>
	/// Flips the mode's "intros once" pref between 0 and 1 and keeps the checkmark matching it. The
	/// intro scripts read this pref to decide whether to skip.
	/// </summary>
	public void TOG_INTRO_ONCE () {

		if (start_manager.VR_MODE == false) {
			
			if (PlayerPrefs.GetInt ("intros_yes_no3d") == 1) {
				PlayerPrefs.SetInt ("intros_yes_no3d", 0);
				check_intros_once.SetActive (false);

			} else {
				check_intros_once.SetActive (true);
				PlayerPrefs.SetInt ("intros_yes_no3d", 1);

			}

		} else {
			
			if (PlayerPrefs.GetInt ("intros_yes_no") == 1) {
				PlayerPrefs.SetInt ("intros_yes_no", 0);
				check_intros_once.SetActive (false);

			} else {
				check_intros_once.SetActive (true);
				PlayerPrefs.SetInt ("intros_yes_no", 1);

			}
		}


	}




	/// <summary>
	/// Flips the mode's hide-targets pref the same way and updates the checkmark.
	/// </summary>
	public void TOG_TARGETS () {



		if (start_manager.VR_MODE == false) {
			
			if (PlayerPrefs.GetInt ("hide_targets3d") == 1) {

				check_hide_targets.SetActive (false);
				PlayerPrefs.SetInt ("hide_targets3d", 0);
			} else {

				check_hide_targets.SetActive (true);
				PlayerPrefs.SetInt ("hide_targets3d", 1);
			}

		} else {
			
			if (PlayerPrefs.GetInt ("hide_targets") == 1) {

				check_hide_targets.SetActive (false);
				PlayerPrefs.SetInt ("hide_targets", 0);
			} else {

				check_hide_targets.SetActive (true);
				PlayerPrefs.SetInt ("hide_targets", 1);
			}

		}


	}







	public void TOG_SECOND () {


		second_wave = second.isOn;

	}

	public void TOG_MANDA () {


		menu_ordena = ordena.isOn;

	}



	public void CHOOSE_PLAYER () {




	}




	public void CONTINUE_CAMPAIGN () {

		TYPE_of_GAME =1;




		if (start_manager.VR_MODE == false) {

		} else {

			// In VR with DEMO above 0, the P1 started flag is cleared. If P1 is the active player,
			// Update then turns this launch into the intro launch (0).
			if (main_menu_GAME_SETUP.DEMO > 0) {

				PlayerPrefs.SetInt ("P1campaign_started", 0);

			}



		}

		chosen = true;



		launch_counter = 9;
	}

	public void SKIRMISH () {


		TYPE_of_GAME =0;
	}


	/// <summary>
	/// Starts a campaign from the intro scene, setting TYPE_of_GAME to 1 like CONTINUE_CAMPAIGN.
	/// </summary>
	public void LAUNCH () {

		TYPE_of_GAME =1;

		chosen = true;



		launch_counter = 0;
	}




	/// <summary>
	/// The stage buttons leave TYPE_of_GAME at its last value, so a skirmish needs SKIRMISH to have
	/// set it to 0.
	/// </summary>
	public void LAUNCH_ST1 () {


		chosen = true;




		launch_counter = 1;
	}
	public void LAUNCH_ST2 () {


		chosen = true;

		launch_counter = 2;

	}
	public void LAUNCH_ST3 () {


		chosen = true;

		launch_counter = 3;
	}
	public void LAUNCH_ST4 () {


		chosen = true;




		launch_counter = 4;
	}
	public void LAUNCH_ST5 () {


		


	}
	public void LAUNCH_ST6 () {


	
	}


	/// <summary>
	/// This button launches stage 5, the "5_BASE" scene.
	/// </summary>
	public void LAUNCH_ST8 () {


		chosen = true;




		launch_counter = 5;
	}



	public void BACK () {

	}
}
