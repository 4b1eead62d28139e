/*
 * Runs a staged boss fight whose phase is estado_REX. Start enables the rex and enemy manager at
 * that phase's index. Other scripts advance the phase by setting the static rexdie. Update then
 * uses counter to fade out, swap in the next rex and enemy manager, and fade in through
 * counter_in. Phase 4 slows dummy_cam to a stop and sends show_score. Phase 5 stores 2 under the
 * current player's campaign_started key.
 */
using UnityEngine;

public class REX_Fighting_Manager : MonoBehaviour
{
	/// <summary>
	/// Handled and cleared on the next Update, so each set advances estado_REX by exactly one.
	/// </summary>
	public static bool rexdie = false;
	[Header("FASE REX 0-3")]
	public int estado_REX;
	[Header (" ")]
	public Animator[] Predators;
	public Animator[] Predators2;
	public Animator[] Predators3;
	public Animator[] Predators4;
	public Animator[] Rex_die_turn_off;
	private float counter;
	private float counter_in;

	public  GameObject[] faders_rex_out;

	public  GameObject[] rexes;
	public  Animator[] stop_rex_anim;
	public GameObject[] rex_enemy_managers;
	private bool start_counter;
	private bool start_counter_in;
	public Animator dummy_cam;

	private float counter_predator_off;
	private bool en_marcha_fadex_out=true;

	public Animator M1_GUN_down;
	private bool desactivar_die=true;

	public  GameObject[] faders_rex;

	private bool REX_final_ready;
	private float REX_fin_counter;

    public GameObject minitarget;



    public bool ya_rex_fin_counter=false;
	// Use this for initialization
	void Start ()
	{

		dummy_cam.SetInteger ("Rex_wave", estado_REX);

		rexes [estado_REX].SetActive (true);
		rex_enemy_managers [estado_REX].SetActive (true);


	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (rexdie) 
		{



			dummy_cam.SendMessage ("hide_GUN");
			start_counter = true;
			// stop_rex_anim covers only phases 0 to 3. The guard freezes the dying rex before the
			// index moves on.
			if(estado_REX<4){
			stop_rex_anim [estado_REX].speed = 0;
			}
			estado_REX++;

			if (estado_REX ==5) 
			{
				faders_rex_out [4].SetActive (true);

			}

			if (estado_REX == 4) 
			{
				REX_final_ready = true;
			}
			rexdie = false;


		}

		if (start_counter) 
		{
			counter += Time.deltaTime;
	

				if (estado_REX == 5 && counter > 2f) 
				{
					int player = PlayerPrefs.GetInt ("CurrentPlayer");

				if (!start_manager.VR_MODE) 
					{
						player = PlayerPrefs.GetInt ("CurrentPlayer3d");
					PlayerPrefs.SetInt ("P" + player.ToString () + "campaign_started3d", 2);


					} 
				else 
					{
						PlayerPrefs.SetInt ("P" + player.ToString () + "campaign_started", 2);

					
					}
						faders_rex[4].SetActive(true);
						dummy_cam.SetInteger ("Rex_wave", 4);
						dummy_cam.speed = 1;
						start_counter = false;
						counter = 0;

				


				}

			if (REX_final_ready) 
			{

				REX_fin_counter += Time.deltaTime;


			}

			// After 1 second in the final phase, dummy_cam.speed drops by deltaTime each frame and
			// is clamped at 0. From speed 1 it stops about a second later.
			if (REX_fin_counter > 1.0f) 
			{
				rex_enemy_managers [estado_REX - 1].SetActive (false);
				float cam_speed = dummy_cam.speed - Time.deltaTime;
				if (cam_speed < 0f)
				{
					cam_speed = 0f;
				}
				dummy_cam.speed = cam_speed;
			
			}
			// REX_fin_counter stays above 3, so the flag keeps show_score from being sent every
			// frame. In phase 4, counter is then held at 0 so the timed swap below never fires.
			if (REX_fin_counter > 3f) 
			{
				if (!ya_rex_fin_counter) 
				{
					dummy_cam.SendMessage ("show_score");

				}

				ya_rex_fin_counter = true;

				REX_final_ready = false;
			}
			if (estado_REX == 4) {

			counter = 0;



			}
		}




		if (start_counter_in) 
		{
			counter_in += Time.deltaTime;

		}



		// One second after a death, the "die" bool of the rex that just died (index estado_REX-1)
		// is cleared.
		if (desactivar_die && counter > 1f)
		{
			if (estado_REX < 5) 
			{
				Rex_die_turn_off[estado_REX-1].SetBool ("die", false);

			}

			desactivar_die = false;
		}


		if (en_marcha_fadex_out && counter > 3f) 
		{
			
			minitarget.SetActive(true);
            faders_rex_out [estado_REX -1].SetActive (true);
		}

		// After 4 seconds, the camera bob is reset to 0.8 and the next rex and its manager replace
		// the dead one. The view is also recentred, and counter_in starts the fade-in below.
		if (counter > 4f && estado_REX<5) 
		{
			M1_GUN_down.SetBool ("down", false);
			dummy_cam.SetFloat ("freq", 0.8f);
			dummy_cam.SetFloat ("freq_side", 0.8f);
			counter = 0;
			start_counter_in = true;
			start_counter = false;

			dummy_cam.SetInteger ("Rex_wave", estado_REX);

			if (estado_REX < 4) 
			{

				rexes [estado_REX-1].SetActive (false);
				rexes [estado_REX].SetActive (true);

				rex_enemy_managers [estado_REX].SetActive (true);

			}


			rex_enemy_managers [estado_REX-1].SetActive (false);
			Cardboard.SDK.Recenter ();

		}





		if (counter_in > 1f) 
		{
			faders_rex [estado_REX - 1].SetActive (true);
			counter_in = 0;
			start_counter_in = false;
			en_marcha_fadex_out = true;
			desactivar_die = true;

		}



	
	}
}
