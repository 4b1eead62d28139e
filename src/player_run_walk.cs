/*
 * Drives the camera and gun animators through methods such as run, walk, jump and hide_GUN, some
 * of which, like show_score, are reached by name through SendMessage. It also runs the score
 * screen between waves. That screen freezes the camera and waits for a fire input. The input then
 * either starts the final rex fight by setting REX_Fighting_Manager.rexdie or shows the fader. It
 * also clears the wave's hit and shot totals and sets stage_manager.fader_toggle. fade2 times the
 * transition afterwards and raises stage_manager.wave_up, or on game over only hides the score.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class player_run_walk : MonoBehaviour
{
	public SpriteRenderer fadex;
	public SpriteRenderer fadex_demo;
	public SpriteRenderer wave_finished;
	private int counter;
	private bool activate;
	private float trans;
	private float transb;


	private Animator dummycam;
	public Animator gun_anim;
	public AudioSource music;
	public AudioSource sfx;
	private AudioClip music_clip;
	

	public GameObject score_GO;
	public GameObject demo_GO;
	public GameObject score_press_button;
	private Animator score_anim;
	private float disappear_timer;
	private bool score_appear;
	private bool gun_down;
	private float freq,freq_side;

	public GameObject appear_weapon;
	KeyCode keycodeResult;
	string fire_joy;

	public GameObject REX_FINAL;
    public GameObject REX_previo_FINAL;
    public Animator REX_CAM;

    private bool weapon_appear_campaign = false;
    private float weapon_campa_counter;

    public GameObject minitarget;

    private int lev;
    private int comprada;
    private Color A = Color.white;
    private Color B = Color.black;
    private bool score_anim_start=true;
    private float score_start_timer=0;

    // Use this for initialization
    void Start () 
	{
		score_GO.SetActive (true);
		lev = PlayerPrefs.GetInt ("P" + PlayerPrefs.GetInt ("CurrentPlayer").ToString () + "level");
		A.a = 0;
		B.a = 0;
		dummycam = GetComponent<Animator> ();
		score_anim = score_GO.GetComponent<Animator> ();
		string key_stored = PlayerPrefs.GetString("KEY_fire");
		// Enum.Parse throws if "KEY_fire" is missing or not a KeyCode name, so that key must
		// already be stored.
		keycodeResult = (KeyCode)System.Enum.Parse (typeof(KeyCode), key_stored);
		fire_joy = PlayerPrefs.GetString ("GAMEPAD_fire");

	
	}

    // Update is called once per frame
    void Update () 
	{

        // score_GO is switched on in Start and switched off here once 0.05 seconds have passed.
        if (score_anim_start)
        {
            score_start_timer += Time.deltaTime;
            if (score_start_timer > 0.05f)
            {
                score_GO.SetActive(false);
               
                score_anim_start = false;
            }
            
        }
        // Campaign path of AppearWeapon: the camera animator slows by 1 per second while its speed
        // is positive. After 1 second the score screen opens just as show_score would open it.
        if (weapon_appear_campaign)
        {
            weapon_campa_counter += Time.deltaTime;
            if (dummycam.speed > 0)
            {
                dummycam.speed -= Time.deltaTime / 1f;
            }
            if (weapon_campa_counter > 1f)
            {
                disappear_timer = 0;
                score_GO.SetActive(true);
                score_appear = true;
                weapon_appear_campaign = false;
            }



        }




		if (stage_manager.GAMEOVER_ON) 
		{
			activate = true;
		}

		if (activate) 
		{
			fade2 ();
		}


		// After hide_GUN, the captured bob frequencies fall by 0.2 per second until they pass 0.1.
		// From 0.8 this takes about 3.5 seconds.
		if (gun_down) 
		{
			if (freq > 0.1f) 
			{
				freq -= Time.deltaTime / 5f;
			}


			if (freq_side > 0.1f) 
			{
				freq_side -= Time.deltaTime / 5f;
			}

			dummycam.SetFloat ("freq", freq);
			dummycam.SetFloat ("freq_side", freq_side);
		}

		if (score_appear) 
		{
			dummycam.speed = 0;
			disappear_timer += Time.deltaTime;
            dummycam.SetFloat("freq", freq);
            dummycam.SetFloat("freq_side", freq_side);



            // Any one of four inputs closes the score screen: the Cardboard trigger, "Mouse 0",
            // the gamepad axis named in prefs above 0.1, or the stored key.
            if (Cardboard.SDK.Triggered || Input.GetButton("Mouse 0") || Input.GetAxis (fire_joy)>0.1f || Input.GetKeyDown(keycodeResult))
            {
                comprada = main_menu_GAME_SETUP.DEMO;

                // A non-zero DEMO in VR mode requests the menu scene, and the rest of this block
                // still runs this frame.
                if (comprada!=0 && start_manager.VR_MODE)
                {
                    SceneManager.LoadScene("MAIN_MENU_VR");


                }
				score_press_button.SetActive (false);

               

                if (score_appear)
                {


                    if (!start_manager.VR_MODE)
                    {
                        lev = PlayerPrefs.GetInt("P" + PlayerPrefs.GetInt("CurrentPlayer3d").ToString() + "level3d");

                    }
                    else
                    {
                        lev = PlayerPrefs.GetInt("P" + PlayerPrefs.GetInt("CurrentPlayer").ToString() + "level");

                    }

                    // The final rex appears only on wave 1 with level 4 or more. Outside
                    // menu_ordena it also needs TYPE_of_GAME 1, and every other case shows the
                    // fader instead.
                    if (!launch_card.menu_ordena)
                    {
                        if (lev >= 4 && launch_card.TYPE_of_GAME == 1 )
                        {
                            if (stage_manager.wave_n == 1)
                            {
                                REX_FINAL.SetActive(true);


                                REX_previo_FINAL.SetActive(false);
                                REX_Fighting_Manager.rexdie = true;

                            }
                            else
                            {
                                fadex.gameObject.SetActive(true);

                            }
                        }
                        else
                        {

                            fadex.gameObject.SetActive(true);

                        }




                    }
                    else
                    {
                        if (lev >= 4 && stage_manager.wave_n == 1)
                        {

                            REX_FINAL.SetActive(true);


                            REX_previo_FINAL.SetActive(false);
                            REX_Fighting_Manager.rexdie = true;

                        }
                        else
                        {
                            fadex.gameObject.SetActive(true);

                        }




                    }



                    disappear_timer = 0;
                    score_appear = false;
                    gun_down = false;
                    score_anim.SetBool("score_out", true);
                    stage_manager.HITS_wave_n = 0;
                    stage_manager.SHOTS_wave_n = 0;

                    wave_completed();

                }

			}



		}


	}
	/// <summary>
	/// Runs every frame while activate is set. trans counts 2 seconds, then transb counts 2 more,
	/// or 4 on game over, before the score is hidden and activate cleared. Only the normal branch
	/// resets trans and raises wave_up.
	/// </summary>
	void fade2()
	{

		A.a = trans;
		trans += Time.deltaTime;




		if (trans > 2f) 
		{

			transb += Time.deltaTime;

			if (transb > 2f && !stage_manager.GAMEOVER_ON) 
			{
				score_GO.SetActive (false);
                transb = 0;
                trans = 0;
				if (activate) 
				{
					stage_manager.wave_up = true;
				}

				activate = false;
			}


			if (transb > 4f && stage_manager.GAMEOVER_ON) 
			{
				score_GO.SetActive (false);
                transb = 0;
				activate = false;

			}
		}

	}

	void AppearWeapon()
	{
		if (launch_card.TYPE_of_GAME == 1) 
		{
			appear_weapon.SetActive (true);
		} 
		else 
		{
			weapon_appear_campaign = true;		}


	}

	void DissapearWeapon()
	{
		appear_weapon.SetActive (false);
	}



	void run()
	{
		gun_anim.SetBool ("running", true);

		dummycam.SetFloat ("freq", 1.0f);

	}

	void walk()
	{
		gun_anim.SetBool ("running", false);

		dummycam.SetFloat ("freq", 0.7f);

	}

	void jump()
	{
		gun_anim.SetBool ("jump", true);

		dummycam.SetFloat ("freq", 0.7f);

	}

	void jump_false()
	{
		gun_anim.SetBool ("jump", false);

		dummycam.SetFloat ("freq", 0.7f);

	}



	void show_score()
	{
        if (stage_manager.GAMEOVER_ON) 
		{
			return;
		}
		score_appear = true;
		disappear_timer = 0;
		score_GO.SetActive (true);

	}

	void show_demo_message()
	{
		if (main_menu_GAME_SETUP.DEMO == 3 && start_manager.VR_MODE) 
		{
			disappear_timer = 3;
			demo_GO.SetActive (true);
		}

	}

	/// <summary>
	/// Stores the animator's current bob frequencies so Update can lower them from there, and sends
	/// the gun down.
	/// </summary>
	void hide_GUN()
	{
		gun_down = true;
        minitarget.SetActive(false);
		gun_anim.SetBool ("running", false);
		freq = dummycam.GetFloat ("freq");
		freq_side = dummycam.GetFloat ("freq_side");

		gun_anim.SetBool ("down", true);
	}



	void wave_completed ()
	{
		activate = true;

		stage_manager.fader_toggle = true;

	}
    
    void OnEnable()
    {
        minitarget.SetActive(true);
    }

   

}
