using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;
#if UNITY_EDITOR
using UnityEditor;
#endif
public class main_menu_GAME_SETUP : MonoBehaviour {

	#region other
	private int DEMO_type;
	#endregion

	#region cheats
	public GameObject CHEATS_panel;
	public static bool CHEATS;
	#endregion

	#region Hiscores

	public Text L1_hiscore;
	public Text L2_hiscore;
	public Text L3_hiscore;
	public Text L4_hiscore;
	public Text L5_hiscore;

	public Text L1_hiscore_jug;
	public Text L2_hiscore_jug;
	public Text L3_hiscore_jug;
	public Text L4_hiscore_jug;
	public Text L5_hiscore_jug;

	#endregion

	#region PlayerA

	public static int PLAYER_ACTIVE = 0;
	[Space(16)]
	public Text PLAYER_ACTIVE_name;
	public Text P1_button_name;
	public Text P2_button_name;
	public Text P3_button_name;

	public Button[] StagesButtons;
	public Image[] StagesLocks;
	private GameObject star;
	private Image star_image;
	private Image stage_image;

	public Button cont;
	private Color star_color_off = new Color(1f,1f,1f,0f);
	private Color star_color_on = new Color(1f,1f,1f,1f);
	private bool turn_off_hiscorex = true;

	public GameObject cont_suggest;
	public Text cont_suggest_text;
	public GameObject camp_suggest;

	#endregion

	#region Menu

	public Text menu2_text;
	public Text menu3_text;
	public Text menu4_text;
	public Text menu5_text;
	public Text menu6_text;
	public Text menu7_text;
	public Button Options_but;

	#endregion

	#region UI
	public Text fase1;
	public Text fase2;
	public Text fase3;
	public Text fase4;
	public Text fase5;
	private string[] back_text = new string[2]
	{"BACK", "VOLVER"};
	public Text missions_back;

	private string[] fase1_title = new string[2]
	{"JUNGLE", "JUNGLA"};
	private string[] fase2_title = new string[2]
	{"CLIFFS", "ABISMO"};
	private string[] fase3_title = new string[2]
	{"DESERT", "DESIERTO"};
	private string[] fase4_title = new string[2]
	{"VOLCANO", "VOLCÁN"};
	private string[] fase5_title = new string[2]
	{"FORTRESS", "FORTALEZA"};

	public Text playchoose;
	public Text playtext;
	public Text playcancel;

	public Text option_gamepad_text;
	public Text option_remote_text;
	public Text option_back_text;
	public Text option_start_text;
	public Text option_start2_text;

	#endregion
	#region UI PLAYER
	public Sprite[] cont_mision_image;
	public GameObject continue_mision_img;
	public Text continue_mision_text;

	private string[] campaign_start = new string[2]
	{"INTRO", "INTRO"};

	public Button HISCORES;
	public Button PLAYERS;
	public Button REGISTER;
	public Button BUY;

	private string[] menu1 = new string[2]
	{"NEW CAMPAIGN", "NUEVA CAMPAÑA"};
	private string[] menu1c = new string[2]
	{"RESTART CAMPAIGN", "REINICIAR CAMPAÑA"};
	private string[] menu1b = new string[2]
	{"CONTINUE CAMPAIGN", "CONTINUAR CAMPAÑA"};
	private string[] menu2 = new string[2]
	{"MISSIONS", "MISIONES"};
	private string[] menu3 = new string[2]
	{"HI-SCORES", "CLASIFICACIÓN"};
	private string[] menu4 = new string[2]
	{"PLAYERS", "JUGADORES"};
	private string[] menu5 = new string[2]
	{"OPTIONS", "OPCIONES"};
	private string[] menu6 = new string[2]
	{"REGISTER", "REGISTRAR"};
	private string[] menu7 = new string[2]
	{"BUY", "COMPRAR"};
	private string[] playmenu_choose = new string[2]
	{"CHOOSE PLAYER", "ELIGE JUGADOR"};
	private string[] playmenu_text = new string[2]
	{"CHANGE PLAYER NAME", "CAMBIA EL NOMBRE DEL JUGADOR"};
	private string[] playmenu_cancel = new string[2]
	{"CANCEL", "CANCELAR"};

	private string[] register_msg1 = new string[2]
		{"REGISTER to increase gameplay TIME", "REGÍSTRATE para aumentar TIEMPO DE JUEGO"};
	private string[] register_msg5 = new string[2]
	{"REGISTER to play the full WAVE 1", "Regístrate para jugar la OLEADA 1 completa"};

	public Text register_ONE;
	public Text register_FIVE;

	public Animator Hiscores_mejores;
	public Text hiscores_back;
	public Text mejores_score;
	public Text P1_score_name;
	public Text P2_score_name;
	public Text P3_score_name;
	public Button mejores_score_but;
	public Button P1_score_name_but;
	public Button P2_score_name_but;
	public Button P3_score_name_but;
	public Animator[] score_lines_missions;
	public Text[] score_missions_text;
	public Animator table_mejores;
	public Animator line_best;
	public Text best_texto;

	private string[] option_gamepad = new string[2]
	{"CONFIGURE <ACTION> BUTTON", "CONFIGURA EL BOTÓN <ACCIÓN>"};
	private string[] option_remote = new string[2]
	{"CONFIGURE <ACTION> BUTTON", "CONFIGURA EL BOTÓN <ACCIÓN>"};
	private string[] option_start = new string[2]
	{"START", "COMENZAR"};
	public Text progress_texto;
	private bool hiscore_toggle;
	private float hiscore_count;
	private bool best_toggle;
	private float best_count;
	public Image table_parentesis_left;
	public Image table_parentesis_right;
	public Image best_parentesis_left;
	public Image best_parentesis_right;

	public Text mejor_jugador;
	public Text progress_best;
	public Text best_score;
	public Text[] best_of_mission;
	public Text[] best_of_mission_n;
	public Image[] best_play_mis_img;
	public Text aviso_gamepad;

	private string[] aviso_pad = new string[2]
	{"RESTART GAME TO CONFIGURE AGAIN", "POR FAVOR, REINICIA EL JUEGO"};
	private string[] mejores_but = new string[2]
	{"BEST VR PLAYER", "MEJOR JUGADOR VR"};
	private string[] mejores_but_novr = new string[2]
	{"BEST 3D PLAYER", "MEJOR JUGADOR 3D"};
	private string[] player_lang = new string[2]
	{"VR PLAYER", "JUGADOR VR"};
	private string[] player_lang_novr = new string[2]
	{"3D PLAYER", "JUGADOR 3D"};
	private string[] progression = new string[2]
	{"CAMPAIGN", "CAMPAÑA"};
	public Text play_camp_to_unlock;
	private Color whitex;
	private Animator hiscorex;
	private Animator playex;
	private float turn_off_counter;
	private string[] play_to_unlock_free = new string[2]
	{" ", " "};
	private string[] play_to_unlock = new string[2]
	{" ", " "};
	public GameObject placa_quitar_demo;
	public GameObject placa2_quitar_demo;
	public GameObject textito_hiscore;
	public GameObject textito_DEMO;
	public Text textito_WAVE1;
	private string[] textito_wave_text = new string[2]
	{"WAVE 1", "OLEADA 1"};
	public GameObject placaB_quitar;
	public GameObject placa2B_quitar;
	public GameObject textitoB_hiscore;
	public GameObject minilock_play;
	public GameObject minilock_hi;

	// fullgame advantages pics
	public Text Advant1;
	public Text Advant2;
	public Text Advant3;
	private string[] advant1_text = new string[2]
	{"PLAY ALL VR MISSIONS", "JUEGA TODAS LAS MISIONES VR"};
	private string[] advant2_text = new string[2]
	{"UNLOCK HI-SCORES AND PLAYERS", "CLASIFICACIÓN Y JUGADORES"};
	private string[] advant3_text = new string[2]
	{"REMOVE ADS!", "¡SIN ANUNCIOS!"};
	public Text take_off;
	public Text tap;
	public Text not_now;
	private string[] take_off_text = new string[2]
	{"1- PLEASE, TAKE YOUR VR HEADSET OFF", "1- POR FAVOR, QUÍTATE LAS GAFAS VR"};
	private string[] tap_text = new string[2]
	{"2- TAP THE SCREEN TO OPEN THE STORE", "2- PULSA LA PANTALLA PARA IR A LA TIENDA"};
	private string[] not_now_text = new string[2]
	{"NOT NOW, THANKS", "AHORA NO, GRACIAS"};

#endregion

#region StartGame

	public static int DEMO;
	private int LANGUAGE;

#endregion


#region Store

	public const string COINS_BOOST = "dino_vr_open_key";

	public Text inap;
	public GameObject BUY_but;
	public Text comprar_button;
	public Text restore;
	private string[] restore_text = new string[2]
	{"RESTORE\nPURCHASE", "RESTAURAR\nCOMPRA"};
	public Text remote_press;
	private string[] remotepress_text = new string[2]
	{"PRESS ANY BUTTON", "PULSA UN BOTON"};

	#endregion

	#region Invest
	public GameObject revoke_window;
	public Text revoke_title;
	public Text revoke_text;
	public Text revoke_explain;
	public Text revoke_yes;

	private string[] revoke_title_texto = new string[2]
	{"WITHDRAW CONSENT?", "¿CANCELAR CONSENTIMIENTO?"};
	private string revoke_texto_eng = "You have currently given your consent to Landerex's disclosure of the advertising ID of your device for the purpose of serving ads based on your personal preferences.";
	private string revoke_texto_esp = "Has dado tu consentimiento para que Landerex divulgue el ID de publicidad de tu dispositivo con el fin de adaptar los anuncios a tus preferencias.";
	private string revoke_explain_texto_eng = "Please note that if you withdraw your consent, your license to use this App will cease automatically.";
	private string revoke_explain_texto_esp = "Ten en cuenta que si cancelas tu consentimiento, tu licencia de uso de esta aplicación cesará automáticamente.";
	private string[] yes_revoke_texto = new string[2]
	{"YES", "SÍ"};
	public Text but_privacy;
	private string[] privacy_texto = new string[2]
	{"PRIVACY", "PRIVACIDAD"};
	public Button button_privacy;

	#endregion

	#region Start
	void Start()
	{

		stage_manager.lives_n = 5;

		#region Language
		if (FINAL_GAME_MANAGER.Forzar_LANGUAGE == -1)
		{
			LANGUAGE = PlayerPrefs.GetInt("Language");
		} else
		{
			LANGUAGE = FINAL_GAME_MANAGER.Forzar_LANGUAGE;
		}
		LANGUAGE = PlayerPrefs.GetInt("Language");
		but_privacy.text = privacy_texto[LANGUAGE].ToString();
		// default player names
		if(start_manager.VR_MODE == false)
		{
			// test if no name player
			if(string.Equals(PlayerPrefs.GetString("P1name3d"), string.Empty))
			{
				PlayerPrefs.SetString("P1name3d", player_lang_novr[LANGUAGE] + " 1");
				PlayerPrefs.SetString("P2name3d", player_lang_novr[LANGUAGE] + " 2");
				PlayerPrefs.SetString("P3name3d", player_lang_novr[LANGUAGE] + " 3");
			}

		} else 
		{ 
			// test if no name player
			if(string.Equals(PlayerPrefs.GetString("P1name"), string.Empty))
			{
				PlayerPrefs.SetString("P1name", player_lang[LANGUAGE] + " 1");
				PlayerPrefs.SetString("P2name", player_lang[LANGUAGE] + " 2");
				PlayerPrefs.SetString("P3name", player_lang[LANGUAGE] + " 3");
			}

	}
		#endregion

		#region hiscore Language
		// refresh hiscore names - demo to full - language
		if(DEMO_type >= 3)
		{
			play_camp_to_unlock.text = play_to_unlock_free[LANGUAGE];
			if (start_manager.VR_MODE == false)
			{
				textito_DEMO.SetActive(false);
				textito_WAVE1.gameObject.SetActive(false);
			}else{
				textito_DEMO.SetActive(true);
				textito_WAVE1.gameObject.SetActive(true);
			}
		}
		else
		{
			if (start_manager.VR_MODE == false)
			{
				play_camp_to_unlock.text = play_to_unlock_free[LANGUAGE];
			}
			else
			{
				play_camp_to_unlock.text = play_to_unlock[LANGUAGE];
			}
			textito_DEMO.SetActive(false);
			textito_WAVE1.gameObject.SetActive(false);
		}
		remote_press.text = remotepress_text[LANGUAGE];
		restore.text = restore_text[LANGUAGE];
		textito_WAVE1.text = textito_wave_text[LANGUAGE];
			#endregion

		#region Menu UI Language
		menu2_text.text = menu2[LANGUAGE];
		if (start_manager.VR_MODE == false)
			{
				mejor_jugador.text = mejores_but_novr[LANGUAGE];
				best_texto.text = mejores_but_novr[LANGUAGE];
			}
			else
			{
				mejor_jugador.text = mejores_but[LANGUAGE];
				best_texto.text = mejores_but[LANGUAGE];
			}
			menu3_text.text = menu3[LANGUAGE];
			menu4_text.text = menu4[LANGUAGE];
			menu5_text.text = menu5[LANGUAGE];
			menu6_text.text = menu6[LANGUAGE];
			menu7_text.text = menu7[LANGUAGE];
			comprar_button.text = menu7[LANGUAGE];
		#endregion

	
			#region Missions Campaing UI Language
			fase1.text = fase1_title[LANGUAGE];
			fase2.text = fase2_title[LANGUAGE];
			fase3.text = fase3_title[LANGUAGE];
			fase4.text = fase4_title[LANGUAGE];
			fase5.text = fase5_title[LANGUAGE];
			score_missions_text[0].text = fase1_title[LANGUAGE];
			score_missions_text[1].text = fase2_title[LANGUAGE];
			score_missions_text[2].text = fase3_title[LANGUAGE];
			score_missions_text[3].text = fase4_title[LANGUAGE];
			score_missions_text[4].text = fase5_title[LANGUAGE];
			// store ui language
			Advant1.text = advant1_text[LANGUAGE];
			Advant2.text = advant2_text[LANGUAGE];
			Advant3.text = advant3_text[LANGUAGE];
			take_off.text = take_off_text[LANGUAGE];
			tap.text = tap_text[LANGUAGE];
			not_now.text = not_now_text[LANGUAGE];
			// end store
			missions_back.text = back_text[LANGUAGE];
			hiscores_back.text = back_text[LANGUAGE];
			#endregion

			#region PlayerMenu UI Language
			register_ONE.text = register_msg1[LANGUAGE];
			register_FIVE.text = register_msg5[LANGUAGE];
			playchoose.text = playmenu_choose[LANGUAGE];
			playtext.text = playmenu_text[LANGUAGE];
			playcancel.text = playmenu_cancel[LANGUAGE];
			option_gamepad_text.text = option_gamepad[LANGUAGE];
			option_remote_text.text = option_remote[LANGUAGE];
			option_back_text.text = back_text[LANGUAGE];
			option_start_text.text = option_start[LANGUAGE];
			option_start2_text.text = option_start[LANGUAGE];
			aviso_gamepad.text = aviso_pad[LANGUAGE];
			progress_texto.text = progression[LANGUAGE];
			#endregion

		#region Hi & Player Button
		hiscorex = HISCORES.GetComponent<Animator>();
		playex = PLAYERS.GetComponent<Animator>();
		whitex = new Color(1f,1f,1f, 0f);
		#endregion

		cont_suggest.SetActive(false);

		#region Demo
		SetDemo();
		#endregion

		Cardboard.SDK.Recenter();

		Update_scores();
	}
	#endregion

	#region Awake
	void Awake()
	{
		// DEMO_type  --  //0 = full VR , 1 = FiveEURO, 2 = Iap Cost, 3 = Steam_Demo_VR_Mode
		if(PlayerPrefs.GetInt("Purchased") == 1)
		{
			DEMO_type = 0;
			DEMO = 0;
		// saca lim ads
			button_privacy.interactable = false;
			BUY_but.SetActive(false);
		}
		else
		{
			DEMO_type = 3;
			DEMO = 3;
		// acepta lim ads
			button_privacy.interactable = true;
			BUY_but.SetActive(true);
		}
		
		if(start_manager.VR_MODE == false)
		{
			take_off.gameObject.SetActive(false);
			tap.gameObject.SetActive(false);
		}

		
		if(DEMO_type >= 3)
		{
			if (start_manager.VR_MODE == false)
			{
				L5_hiscore_jug.gameObject.SetActive(true);
				L5_hiscore.gameObject.SetActive(true);
				placa_quitar_demo.gameObject.SetActive(true);
				placa2_quitar_demo.gameObject.SetActive(true);
				textito_hiscore.gameObject.SetActive(true);

				L1_hiscore_jug.gameObject.SetActive(true);
				L1_hiscore.gameObject.SetActive(true);
				placaB_quitar.gameObject.SetActive(true);
				placa2B_quitar.gameObject.SetActive(true);
				textitoB_hiscore.gameObject.SetActive(true);
			}else{
				L5_hiscore_jug.gameObject.SetActive(false);
				L5_hiscore.gameObject.SetActive(false);
				placa_quitar_demo.gameObject.SetActive(false);
				placa2_quitar_demo.gameObject.SetActive(false);
				textito_hiscore.gameObject.SetActive(false);

				L1_hiscore_jug.gameObject.SetActive(false);
				L1_hiscore.gameObject.SetActive(false);
				placaB_quitar.gameObject.SetActive(false);
				placa2B_quitar.gameObject.SetActive(false);
				textitoB_hiscore.gameObject.SetActive(false);
			}
			
			
		}
		else
		{
			L5_hiscore_jug.gameObject.SetActive(true);
			L5_hiscore.gameObject.SetActive(true);
			placa_quitar_demo.gameObject.SetActive(true);
			placa2_quitar_demo.gameObject.SetActive(true);
			textito_hiscore.gameObject.SetActive(true);

			L1_hiscore_jug.gameObject.SetActive(true);
			L1_hiscore.gameObject.SetActive(true);
			placaB_quitar.gameObject.SetActive(true);
			placa2B_quitar.gameObject.SetActive(true);
			textitoB_hiscore.gameObject.SetActive(true);
		}

		#region CurrentPlayer
		if (start_manager.VR_MODE == false)
		{
			if (PlayerPrefs.GetInt("CurrentPlayer3d") != 1 && PlayerPrefs.GetInt("CurrentPlayer3d") != 2 && PlayerPrefs.GetInt("CurrentPlayer3d") != 3)
			{
				PlayerPrefs.SetInt("CurrentPlayer3d", 1);
				PLAYER_ACTIVE = 1;
			}else{
				PLAYER_ACTIVE = PlayerPrefs.GetInt("CurrentPlayer3d");
			}
		} else {
			if (PlayerPrefs.GetInt("CurrentPlayer") != 1 && PlayerPrefs.GetInt("CurrentPlayer") != 2 && PlayerPrefs.GetInt("CurrentPlayer") != 3)
			{
				PlayerPrefs.SetInt("CurrentPlayer", 1);
				PLAYER_ACTIVE = 1;
			}else{
				PLAYER_ACTIVE = PlayerPrefs.GetInt("CurrentPlayer");
			}
		}

		if(DEMO_type > 0 && start_manager.VR_MODE == true)
		{
			PLAYER_ACTIVE = 1;
		}
		#endregion

		#region PlayerName
		if (start_manager.VR_MODE == false)
		{
			if (PLAYER_ACTIVE == 1)
			{
				PLAYER_ACTIVE_name.text = PlayerPrefs.GetString("P1name3d");
			}
			if (PLAYER_ACTIVE == 2)
			{
				PLAYER_ACTIVE_name.text = PlayerPrefs.GetString("P2name3d");
			}
			if (PLAYER_ACTIVE == 3)
			{
				PLAYER_ACTIVE_name.text = PlayerPrefs.GetString("P3name3d");
			}
		} else {
			if (PLAYER_ACTIVE == 1)
			{
				PLAYER_ACTIVE_name.text = PlayerPrefs.GetString("P1name");
			}
			if (PLAYER_ACTIVE == 2)
			{
				PLAYER_ACTIVE_name.text = PlayerPrefs.GetString("P2name");
			}
			if (PLAYER_ACTIVE == 3)
			{
				PLAYER_ACTIVE_name.text = PlayerPrefs.GetString("P3name");
			}
		}
		#endregion
	}
	#endregion
	
	
	#region Demo Setup
	private void SetDemo()
	{
		if(DEMO_type == 0 || DEMO_type == 2 || DEMO_type == 3 || DEMO_type == 4 )
		{
			register_ONE.gameObject.SetActive(false);
		}
		if(DEMO_type == 0 || DEMO_type == 1 || DEMO_type == 2 || DEMO_type == 4)
		{
			register_FIVE.gameObject.SetActive(false);
		}

		if(DEMO_type > 0)
		{
			if (start_manager.VR_MODE == false)
			{
				
			}
			else
			{
				PLAYER_ACTIVE = 1;
				PlayerPrefs.SetInt("CurrentPlayer", 1);
				PlayerPrefs.SetInt("L1HI", 0);
				PlayerPrefs.SetInt("L5HI", 0);
				if(PlayerPrefs.GetInt("Purchased") == 1)
				{
					PlayerPrefs.SetInt("L1HIname", 1);
					PlayerPrefs.SetInt("L5HIname", 1);
				}
				PlayerPrefs.SetInt("P1level", 0);
				PlayerPrefs.SetInt("P1campaign_started", 0);
			}
			
			HISCORES.interactable = false;
			PLAYERS.interactable = false;
			minilock_play.SetActive(true);
			minilock_hi.SetActive(true);
		}
		else
		{
			HISCORES.interactable = true;
			PLAYERS.interactable = true;
			minilock_play.SetActive(false);
			minilock_hi.SetActive(false);
		}
	}
	#endregion
	
	#region Hiscores Calculate

	public void calculate_hiscores()
	{
		for(int i = 0; i < 5; i++)
		{
			best_play_mis_img[i].gameObject.SetActive(false);
		}

		int score = 0;
		int best_score_n = 0;
		int best_player = 1;
		#region missions best
		int progress = 100;
		int player_score = 0;
		int player_best_score = 0;
		int best_player_is = 1;
		for(int p = 1; p < 6; p++)
		{
			if (start_manager.VR_MODE == false)
			{
				for(int t = 1; t < 4; t++)
				{
					player_score = PlayerPrefs.GetInt("P" + t.ToString() + "L" + p.ToString() + "_score3d");
					if(player_score > player_best_score)
					{
						player_best_score = player_score;
						best_player_is = t;
					}
				}
				if(player_best_score == 0)
				{
					best_of_mission[p-1].text = "-";
					best_of_mission_n[p-1].text = "0";
				} else
				{
					best_of_mission[p-1].text = PlayerPrefs.GetString("P" + best_player_is.ToString() + "name3d");
					best_of_mission_n[p-1].text = player_best_score.ToString();
				}
			}
			else
			{
				for(int t = 1; t < 4; t++)
				{
					player_score = PlayerPrefs.GetInt("P" + t.ToString() + "L" + p.ToString() + "_score");
					if(player_score > player_best_score)
					{
						player_best_score = player_score;
						best_player_is = t;
					}
				}
				if(player_best_score == 0)
				{
					best_of_mission[p-1].text = "-";
					best_of_mission_n[p-1].text = "0";
				} else
				{
					best_of_mission[p-1].text = PlayerPrefs.GetString("P" + best_player_is.ToString() + "name");
					best_of_mission_n[p-1].text = player_best_score.ToString();
				}
			}
			player_best_score = 0;
			player_score = 0;
			best_player = 1;
		}
		#endregion
		if (start_manager.VR_MODE == false)
		{
			#region other
			for(int p = 1; p < 4; p++)
			{
				for(int u = 1; u < 6; u++)
				{
					int summatory = PlayerPrefs.GetInt("P" + p.ToString() + "L" + u.ToString() + "_score3d");
					score += summatory;
					if(summatory == 0)
					{
						progress -= 20;
					}
				}
				if(score > best_score_n)
				{
					best_score_n = score;
					best_player = p;
				}
			
				// mejor score
				if(best_score_n == 0)
				{
					progress_best.text = "0";
					mejor_jugador.text = "-";
					best_score.text = "0";
				} else
				{
					
					int progress_player = PlayerPrefs.GetInt("P" + best_player.ToString() + "level3d");
					if (progress_player == 0)
					{
						progress_player = 1;
					}
					float progress_is = progress_player * 20f;
					progress = Mathf.FloorToInt(progress_is);
					mejor_jugador.text = PlayerPrefs.GetString("P" + best_player.ToString() + "name3d");
					best_score.text = best_score_n.ToString();
					int campaign_status = PlayerPrefs.GetInt("P" + best_player.ToString() + "campaign_started3d");
					for(int i = 0; i < 5; i++) best_play_mis_img[i].gameObject.SetActive(false);
					if(campaign_status == 0)
					{
						best_play_mis_img[progress_player-1].gameObject.SetActive(false);
						progress_best.text = "0";
					} else
					{
						best_play_mis_img[progress_player-1].gameObject.SetActive(true);
						progress_best.text = progress.ToString();
					}
				}
				// fin mejor score
				progress = 100;
				score = 0;
			}

			// 100% best
			int cmpgn = PlayerPrefs.GetInt("P" + best_player.ToString() + "campaign_started3d");
			if(cmpgn == 2)
			{
				progress_best.text = "100";
			}
			#endregion
	
		} else
		{
			#region other
			for(int p = 1; p < 4; p++)
			{
				for(int u = 1; u < 6; u++)
				{
					int summatory = PlayerPrefs.GetInt("P" + p.ToString() + "L" + u.ToString() + "_score");
					score += summatory;
					if(summatory == 0)
					{
						progress -= 20;
					}
				}
				if(score > best_score_n)
				{
					best_score_n = score;
					best_player = p;
				}
			
				// mejor score
				if(best_score_n == 0)
				{
					progress_best.text = "0";
					mejor_jugador.text = "-";
					best_score.text = "0";
				} else
				{
					
					int progress_player = PlayerPrefs.GetInt("P" + best_player.ToString() + "level");
					if (progress_player == 0)
					{
						progress_player = 1;
					}
					float progress_is = progress_player * 20f;
					progress = Mathf.FloorToInt(progress_is);
					mejor_jugador.text = PlayerPrefs.GetString("P" + best_player.ToString() + "name");
					best_score.text = best_score_n.ToString();
					int campaign_status = PlayerPrefs.GetInt("P" + best_player.ToString() + "campaign_started");
					for(int i = 0; i < 5; i++) best_play_mis_img[i].gameObject.SetActive(false);
					if(campaign_status == 0)
					{
						best_play_mis_img[progress_player-1].gameObject.SetActive(false);
						progress_best.text = "0";
					} else
					{
						best_play_mis_img[progress_player-1].gameObject.SetActive(true);
						progress_best.text = progress.ToString();
					}
				}
				// fin mejor score
				progress = 100;
				score = 0;
			}

			// 100% best
			int cmpgn = PlayerPrefs.GetInt("P" + best_player.ToString() + "campaign_started");
			if(cmpgn == 2)
			{
				progress_best.text = "100";
			}
			#endregion

		}
		
	}

	#endregion
	
	#region Update Scores
	public void Update_scores()
	{
		int level;
		int intro;
		int camp_start;

		level = PlayerPrefs.GetInt("P" + PLAYER_ACTIVE.ToString() + "level");
		intro = PlayerPrefs.GetInt("P" + PLAYER_ACTIVE.ToString() + "intro_viewed");
		camp_start = PlayerPrefs.GetInt("P" + PLAYER_ACTIVE.ToString() + "campaign_started");

		if (start_manager.VR_MODE == false)
		{
			level = PlayerPrefs.GetInt("P" + PLAYER_ACTIVE.ToString() + "level3d");
			intro = PlayerPrefs.GetInt("P" + PLAYER_ACTIVE.ToString() + "intro_viewed3d");
			camp_start = PlayerPrefs.GetInt("P" + PLAYER_ACTIVE.ToString() + "campaign_started3d");
		}

		#region missions_update

		if (level == 0)
		{
			continue_mision_img.GetComponent<Image>().sprite = cont_mision_image[5];
		}

		if (level < 6)
		{
			if(level >= 5)
			{
				level = 4;
			}
			continue_mision_img.GetComponent<Image>().sprite = cont_mision_image[level + 1];
		}

		#endregion

		int progress_player = PlayerPrefs.GetInt("P" + PLAYER_ACTIVE.ToString() + "level");
		
		if (start_manager.VR_MODE == false)
		{
			progress_player = PlayerPrefs.GetInt("P" + PLAYER_ACTIVE.ToString() + "level3d");
		}

		if(intro > 0)
		{
			cont_suggest_text.text = menu1b[LANGUAGE];
			if(progress_player == 0)
			{
				continue_mision_img.GetComponent<Image>().sprite = cont_mision_image[1];
				continue_mision_text.text = fase1_title[LANGUAGE];
			}
		}

		if (progress_player == 0)
		{
			continue_mision_text.text = fase1_title[LANGUAGE];
		}
		if (progress_player == 1)
		{
			continue_mision_text.text = fase2_title[LANGUAGE];
		}
		if (progress_player == 2)
		{
			continue_mision_text.text = fase3_title[LANGUAGE];
		}
		if (progress_player == 3)
		{
			continue_mision_text.text = fase4_title[LANGUAGE];
		}
		if (progress_player == 4)
		{
			continue_mision_text.text = fase5_title[LANGUAGE];
		}
		if (progress_player == 5)
		{
			continue_mision_text.text = fase5_title[LANGUAGE];
		}

		if (start_manager.VR_MODE == false)
		{
			// intro completed
			if(camp_start == 2 && PlayerPrefs.GetInt("P" + PLAYER_ACTIVE.ToString() + "intro_viewed3d") > 0)
			{
				cont_suggest_text.text = menu1b[LANGUAGE];
				if(progress_player == 0)
				{
					continue_mision_img.GetComponent<Image>().sprite = cont_mision_image[1];
					continue_mision_text.text = fase1_title[LANGUAGE];
				}
			}

			//campaign completed
			if(progress_player >= 5)
			{
				if(PlayerPrefs.GetInt("P" + PLAYER_ACTIVE + "intro_viewed3d") == 1)
				{
					progress_player = 0;
					PlayerPrefs.SetInt("P" + PLAYER_ACTIVE.ToString() + "level3d", 0);
				}
				
				PlayerPrefs.SetInt("P" + PLAYER_ACTIVE.ToString() + "campaign_started3d", 2);
				continue_mision_img.GetComponent<Image>().sprite = cont_mision_image[0];
				continue_mision_text.text = campaign_start[LANGUAGE];
				PlayerPrefs.SetInt("P" + PLAYER_ACTIVE + "intro_viewed3d", 0);
				cont_suggest_text.text = menu1c[LANGUAGE];
			}
			else if(camp_start == 0)
			{
				cont_suggest_text.text = menu1[LANGUAGE];
			}
			else
			{
				cont_suggest_text.text = menu1b[LANGUAGE];
				if(camp_start == 2 && PlayerPrefs.GetInt("P" + PLAYER_ACTIVE.ToString() + "intro_viewed3d") > 0)
				{
					cont_suggest_text.text = menu1b[LANGUAGE];
				}
			}

			if(camp_start == 0)
			{
				cont_suggest_text.text = menu1[LANGUAGE];
				continue_mision_img.GetComponent<Image>().sprite = cont_mision_image[0];
				continue_mision_text.text = campaign_start[LANGUAGE];
			}
			else
			{
				cont_suggest_text.text = menu1b[LANGUAGE];
				if(camp_start == 2 && PlayerPrefs.GetInt("P" + PLAYER_ACTIVE.ToString() + "intro_viewed3d") == 0)
				{
					cont_suggest_text.text = menu1c[LANGUAGE];
					continue_mision_img.GetComponent<Image>().sprite = cont_mision_image[0];
					continue_mision_text.text = campaign_start[LANGUAGE];
				}
			}


		} else 
		{
			// intro completed
			if(camp_start == 2 && PlayerPrefs.GetInt("P" + PLAYER_ACTIVE.ToString() + "intro_viewed") > 0)
			{
				cont_suggest_text.text = menu1b[LANGUAGE];
				if(progress_player == 0)
				{
					continue_mision_img.GetComponent<Image>().sprite = cont_mision_image[1];
					continue_mision_text.text = fase1_title[LANGUAGE];
				}
			}

			//campaign completed
			if(progress_player >= 5)
			{
				if(PlayerPrefs.GetInt("P" + PLAYER_ACTIVE + "intro_viewed") == 1)
				{
					progress_player = 0;
					PlayerPrefs.SetInt("P" + PLAYER_ACTIVE.ToString() + "level", 0);
				}
				
				PlayerPrefs.SetInt("P" + PLAYER_ACTIVE.ToString() + "campaign_started", 2);
				continue_mision_img.GetComponent<Image>().sprite = cont_mision_image[0];
				continue_mision_text.text = campaign_start[LANGUAGE];
				PlayerPrefs.SetInt("P" + PLAYER_ACTIVE + "intro_viewed", 0);
				cont_suggest_text.text = menu1c[LANGUAGE];
			}
			else if(camp_start == 0)
			{
				cont_suggest_text.text = menu1[LANGUAGE];
			}
			else
			{
				cont_suggest_text.text = menu1b[LANGUAGE];
				if(camp_start == 2 && PlayerPrefs.GetInt("P" + PLAYER_ACTIVE.ToString() + "intro_viewed") > 0)
				{
					cont_suggest_text.text = menu1b[LANGUAGE];
				}
			}

			if(camp_start == 0)
			{
				cont_suggest_text.text = menu1[LANGUAGE];
				continue_mision_img.GetComponent<Image>().sprite = cont_mision_image[0];
				continue_mision_text.text = campaign_start[LANGUAGE];
			}
			else
			{
				cont_suggest_text.text = menu1b[LANGUAGE];
				if(camp_start == 2 && PlayerPrefs.GetInt("P" + PLAYER_ACTIVE.ToString() + "intro_viewed") == 0)
				{
					cont_suggest_text.text = menu1c[LANGUAGE];
					continue_mision_img.GetComponent<Image>().sprite = cont_mision_image[0];
					continue_mision_text.text = campaign_start[LANGUAGE];
				}
			}

		}

		if(PLAYER_ACTIVE_name.text == "SNATCHO")
		{
			CHEATS_panel.SetActive(true);
		}else{
			CHEATS_panel.SetActive(false);
		}

		L1_hiscore.text = " ";
		L2_hiscore.text = " ";
		L3_hiscore.text = " ";
		L4_hiscore.text = " ";
		L5_hiscore.text = " ";
		if (start_manager.VR_MODE == false)
		{
			L1_hiscore.text = PlayerPrefs.GetInt("L1HI3d").ToString();
			L2_hiscore.text = PlayerPrefs.GetInt("L2HI3d").ToString();
			L3_hiscore.text = PlayerPrefs.GetInt("L3HI3d").ToString();
			L4_hiscore.text = PlayerPrefs.GetInt("L4HI3d").ToString();
			L5_hiscore.text = PlayerPrefs.GetInt("L5HI3d").ToString();

			P1_button_name.text = PlayerPrefs.GetString("P1name3d");
			P2_button_name.text = PlayerPrefs.GetString("P2name3d");
			P3_button_name.text = PlayerPrefs.GetString("P3name3d");

			P1_score_name.text = PlayerPrefs.GetString("P1name3d");
			P2_score_name.text = PlayerPrefs.GetString("P2name3d");
			P3_score_name.text = PlayerPrefs.GetString("P3name3d");

			PLAYER_ACTIVE_name.text = PlayerPrefs.GetString("P" + PLAYER_ACTIVE.ToString() + "name3d");

			L1_hiscore_jug.text = " ";
			L2_hiscore_jug.text = " ";
			L3_hiscore_jug.text = " ";
			L4_hiscore_jug.text = " ";
			L5_hiscore_jug.text = " ";

			L1_hiscore_jug.text = PlayerPrefs.GetString("P" + PlayerPrefs.GetInt("L1HIname3d") + "name3d");
			L2_hiscore_jug.text = PlayerPrefs.GetString("P" + PlayerPrefs.GetInt("L2HIname3d") + "name3d");
			L3_hiscore_jug.text = PlayerPrefs.GetString("P" + PlayerPrefs.GetInt("L3HIname3d") + "name3d");
			L4_hiscore_jug.text = PlayerPrefs.GetString("P" + PlayerPrefs.GetInt("L4HIname3d") + "name3d");
			L5_hiscore_jug.text = PlayerPrefs.GetString("P" + PlayerPrefs.GetInt("L5HIname3d") + "name3d");
		}else
		{
			L1_hiscore.text = PlayerPrefs.GetInt("L1HI").ToString();
			L2_hiscore.text = PlayerPrefs.GetInt("L2HI").ToString();
			L3_hiscore.text = PlayerPrefs.GetInt("L3HI").ToString();
			L4_hiscore.text = PlayerPrefs.GetInt("L4HI").ToString();
			L5_hiscore.text = PlayerPrefs.GetInt("L5HI").ToString();

			P1_button_name.text = PlayerPrefs.GetString("P1name");
			P2_button_name.text = PlayerPrefs.GetString("P2name");
			P3_button_name.text = PlayerPrefs.GetString("P3name");

			P1_score_name.text = PlayerPrefs.GetString("P1name");
			P2_score_name.text = PlayerPrefs.GetString("P2name");
			P3_score_name.text = PlayerPrefs.GetString("P3name");

			PLAYER_ACTIVE_name.text = PlayerPrefs.GetString("P" + PLAYER_ACTIVE.ToString() + "name");

			L1_hiscore_jug.text = " ";
			L2_hiscore_jug.text = " ";
			L3_hiscore_jug.text = " ";
			L4_hiscore_jug.text = " ";
			L5_hiscore_jug.text = " ";

			L1_hiscore_jug.text = PlayerPrefs.GetString("P" + PlayerPrefs.GetInt("L1HIname") + "name");
			L2_hiscore_jug.text = PlayerPrefs.GetString("P" + PlayerPrefs.GetInt("L2HIname") + "name");
			L3_hiscore_jug.text = PlayerPrefs.GetString("P" + PlayerPrefs.GetInt("L3HIname") + "name");
			L4_hiscore_jug.text = PlayerPrefs.GetString("P" + PlayerPrefs.GetInt("L4HIname") + "name");
			L5_hiscore_jug.text = PlayerPrefs.GetString("P" + PlayerPrefs.GetInt("L5HIname") + "name");
		}
		if(PlayerPrefs.GetInt("Purchased") == 0)
		{
			L1_hiscore_jug.text = "-";
			L2_hiscore_jug.text = "-";
			L3_hiscore_jug.text = "-";
			L4_hiscore_jug.text = "-";
			L5_hiscore_jug.text = "-";

			L1_hiscore.text = "-";
			L2_hiscore.text = "-";
			L3_hiscore.text = "-";
			L4_hiscore.text = "-";
			L5_hiscore.text = "-";
		}
		#region Stages
		//UI
		for(int star = 0; star < 5; star++)
		{
			if (start_manager.VR_MODE == false)
			{
				if(camp_start < 2)
				{
					StagesButtons[star].interactable = true;
				}
			} else 
			{
				if(camp_start < 2 && DEMO_type != 0)
				{
					StagesButtons[star].interactable = false;
				}
			}
		}

		int stages_unlocked = PlayerPrefs.GetInt("P" + PLAYER_ACTIVE.ToString() + "level");
		if (start_manager.VR_MODE == false)
		{
			stages_unlocked = PlayerPrefs.GetInt("P" + PLAYER_ACTIVE.ToString() + "level3d");
		}
		if (camp_start > 1)
		{
			stages_unlocked = 5;
		}
		
		for(int i = 0; i < stages_unlocked; i++)
		{
			
			stage_image = StagesButtons[i].GetComponent<Image>();
			stage_image.color = star_color_on;
			StagesButtons[i].interactable = true;
		}
		
		if(DEMO_type >= 3)
		{
			StagesButtons[4].interactable = true;
			StagesButtons[0].interactable = true;
		}

		if (start_manager.VR_MODE == true)
		{
			for(int star = 0; star < 5; star++)
			{
				if(PlayerPrefs.GetInt("Purchased") == 0 && camp_start < 2)
				{
					// -- lock
					StagesLocks[star].color = star_color_on;
				}
			}

			for(int star = 0; star < stages_unlocked; star++)
			{
				if(PlayerPrefs.GetInt("Purchased") == 1)
				{
					// -- economy
					StagesLocks[star].color = star_color_off;

				}
			}

			if(DEMO_type >= 3)
			{
				StagesLocks[4].color = star_color_off;
				StagesLocks[0].color = star_color_off;
			}
		}
		
	#endregion
		
	}
	#endregion

	#region LateUpdate

	void LateUpdate()
	{
		if(turn_off_hiscorex == true)
		{
			turn_off_counter += Time.deltaTime;
			if(turn_off_counter > 3f)
			{
				if(DEMO_type == 0)
				{
					// no more demo features here
					hiscorex.enabled = true;
					playex.enabled = true;
				}
				// disable this
				turn_off_hiscorex = false;
			}
		}
		// demo scores
		if(hiscore_toggle == true)
		{
			hiscore_count += Time.deltaTime;
			if(hiscore_count > 0.2f)
			{
				hiscore_count = 0f;
				hiscore_toggle = false;
				for(int bands = 0; bands < 5; bands++ )
				{
					score_lines_missions[bands].SetBool("score_line_on", true );
				}
				best_parentesis_left.color = whitex;
				best_parentesis_right.color = whitex;
				
			}
		}
		if(best_toggle == true)
		{
			best_count += Time.deltaTime;
			if(best_count > 0.1f)
			{
				best_count = 0f;
				best_toggle = false;
				line_best.SetBool("best_on", true );
			}
		}
	}
	#endregion

	#region Cheats
	public void ToggleCheats()
	{
		if(CHEATS == true)
		{
			CHEATS_panel.SetActive(false);
			CHEATS = false;
		}else{
			CHEATS_panel.SetActive(true);
			CHEATS = true;
		}
	}
	public void CheatsOff()
	{
		CHEATS_panel.SetActive(false);
		CHEATS = false;
	}
	#endregion

	#region Missions
	public void DisableCampaignImage()
	{
		continue_mision_img.SetActive(false);
		continue_mision_text.gameObject.SetActive(false);
	}

	#endregion

	#region Options
	public void disable_options()
	{
		Options_but.interactable = false;
		cont.enabled = false;
		cont.interactable = false;
	}
	public void enable_options()
	{
		Options_but.interactable = true;
		cont.enabled = true;
		cont.interactable = true;
	}
	#endregion

	#region Highsc - Play
	public void disable_hiplay()
	{
		HISCORES.gameObject.SetActive(false);
		PLAYERS.gameObject.SetActive(false);
		REGISTER.gameObject.SetActive(false);
		BUY.gameObject.SetActive(false);
		hiscorex.enabled = false;
		playex.enabled = false;
		Options_but.interactable = false;
	}
	public void enable_hiplay()
	{
		Options_but.interactable = true;
		HISCORES.gameObject.SetActive(true);
		PLAYERS.gameObject.SetActive(true);
		REGISTER.gameObject.SetActive(true);
		BUY.gameObject.SetActive(true);
		hiscorex.enabled = true;
		playex.enabled = true;
	}
	public void HISCORES_ON()
	{
		best_toggle = true;
		table_parentesis_left.color = whitex;
		table_parentesis_right.color = whitex;
		best_parentesis_left.color = whitex;
		best_parentesis_right.color = whitex;
		hiscore_toggle = true;

		
		
		
	}
	public void HISCORES_OFF()
	{
		table_parentesis_left.color = whitex;
		table_parentesis_right.color = whitex;
		best_parentesis_left.color = whitex;
		best_parentesis_right.color = whitex;
		line_best.SetBool("best_on", false );
		for(int bands = 0; bands < 5; bands++ )
		{
			score_lines_missions[bands].SetBool("score_line_on", false );
		}
	}
	#endregion

	#region Hiscores Select
	public void ScoreMejores()
	{
		mejores_score_but.interactable = false;
		P1_score_name_but.interactable = true;
		P2_score_name_but.interactable = true;
		P3_score_name_but.interactable = true;
	}
	public void ScoreP1()
	{
		mejores_score_but.interactable = true;
		P1_score_name_but.interactable = false;
		P2_score_name_but.interactable = true;
		P3_score_name_but.interactable = true;

	}
	public void ScoreP2()
	{
		mejores_score_but.interactable = true;
		P1_score_name_but.interactable = true;
		P2_score_name_but.interactable = false;
		P3_score_name_but.interactable = true;

	}
	public void ScoreP3()
	{
		mejores_score_but.interactable = true;
		P1_score_name_but.interactable = true;
		P2_score_name_but.interactable = true;
		P3_score_name_but.interactable = false;

	}
	#endregion

	#region
	public void SetMatchOne()
	{
		// PlayerNames
		PlayerPrefs.SetString("P1name", "ORION 1");
		PlayerPrefs.SetString("P2name", "BRAVO 2");
		PlayerPrefs.SetString("P3name", "ZEPHYR 3");

		// PlayerHiscores
		PlayerPrefs.SetInt("L1HI", 48000);
		PlayerPrefs.SetInt("L2HI", 52500);
		PlayerPrefs.SetInt("L3HI", 36250);
		PlayerPrefs.SetInt("L4HI", 64000);
		PlayerPrefs.SetInt("L5HI", 92000);
		// PlayerB_hiscores
		PlayerPrefs.SetInt("L1HIname", 1);
		PlayerPrefs.SetInt("L2HIname", 2);
		PlayerPrefs.SetInt("L3HIname", 1);
		PlayerPrefs.SetInt("L4HIname", 1);
		PlayerPrefs.SetInt("L5HIname", 1);
		// StarsPerMission
		PlayerPrefs.SetInt("L1stars", 1);
		PlayerPrefs.SetInt("L2stars", 2);
		PlayerPrefs.SetInt("L3stars", 3);
		PlayerPrefs.SetInt("L4stars", 4);
		PlayerPrefs.SetInt("L5stars", 3);

		// CampaignStatus
		PlayerPrefs.SetInt("P1level", 5);
		PlayerPrefs.SetInt("P2level", 3);
		PlayerPrefs.SetInt("P3level", 0);
		// CampaignStatus_Img
		PlayerPrefs.SetInt("P1campaign_started", 1);
		PlayerPrefs.SetInt("P2campaign_started", 1);
		PlayerPrefs.SetInt("P3campaign_started", 0);
		// Cinematic status
		PlayerPrefs.SetInt("P1intro_viewed", 0);
		PlayerPrefs.SetInt("P2intro_viewed", 1);
		PlayerPrefs.SetInt("P3intro_viewed", 0);

		// UI PlayersScoresPerMission
		PlayerPrefs.SetInt("P1L1_score", 48000);
		PlayerPrefs.SetInt("P1L2_score", 42000);
		PlayerPrefs.SetInt("P1L3_score", 36250);
		PlayerPrefs.SetInt("P1L4_score", 64000);
		PlayerPrefs.SetInt("P1L5_score", 92000);

		PlayerPrefs.SetInt("P2L1_score", 42750);
		PlayerPrefs.SetInt("P2L2_score", 52500);
		PlayerPrefs.SetInt("P2L3_score", 0);
		PlayerPrefs.SetInt("P2L4_score", 0);
		PlayerPrefs.SetInt("P2L5_score", 0);

		PlayerPrefs.SetInt("P3L1_score", 0);
		PlayerPrefs.SetInt("P3L2_score", 0);
		PlayerPrefs.SetInt("P3L3_score", 0);
		PlayerPrefs.SetInt("P3L4_score", 0);
		PlayerPrefs.SetInt("P3L5_score", 0);

		// CurrentPlayer
		PlayerPrefs.SetInt("CurrentPlayer", 1);

		// Controls
		if(PlayerPrefs.GetString("GAMEPAD_fire") == string.Empty)
		{
			PlayerPrefs.SetString("GAMEPAD_fire", "J1_B0");
			PlayerPrefs.SetInt("GAMEPAD_fire_id", 17);
		}
		if(PlayerPrefs.GetString("KEY_fire") == string.Empty)
		{
			PlayerPrefs.SetString("KEY_fire", "Joystick1Button2");
			PlayerPrefs.SetInt("KEY_fire_id", 0);
		}

	}
	#endregion
	#region Invest
	public void yes_revoke()
	{
		PlayerPrefs.SetInt("GDPR", 0);
		SceneManager.LoadScene ("Start_game");
	}

	public void no_revoke()
	{
		revoke_window.SetActive(false);
	}

	public void open_revoke_window()
	{
		revoke_title.text = revoke_title_texto[LANGUAGE].ToString();
		revoke_yes.text = yes_revoke_texto[LANGUAGE].ToString();
		if(LANGUAGE == 1)
		{
			revoke_explain.text = revoke_explain_texto_esp.ToString();
			revoke_text.text = revoke_texto_esp.ToString();
		}else{
			revoke_explain.text = revoke_explain_texto_eng.ToString();
			revoke_text.text = revoke_texto_eng.ToString();
		}
		revoke_window.SetActive(true);
	}
	public void buy_PC()
	{
		PlayerPrefs.SetInt("Purchased", 1);
		SceneManager.LoadScene ("Start_game");
	}
	#endregion
}
