/*
 * Sets up a stage of two waves (indices 0 and 1) when the scene starts, then moves it forward
 * frame by frame. Start combines inspector flags, choices made in the launch menu, override flags
 * and PlayerPrefs to pick the first wave and whether its intro is skipped. It then switches off
 * every active Light and shows that wave's intro, scenery and light set, and seeds the static
 * fields that other classes read. Update runs the double-kill timer, times the end of the intro
 * with counterf against duracion_intro, runs the game-over fade, and calls wave_up_on once the
 * static wave_up flag becomes true. wave_up_on either loads a menu scene or swaps in the next wave
 * and restarts the intro timer.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class stage_manager : MonoBehaviour
{
    public int estado;
    /// <summary>
    /// Update reads this state: only values 1 and 3 let Fader_scene run. Start and the end of the
    /// intro set 1 for a stage that began at wave 0 and 3 for one that began at wave 1.
    /// </summary>
    public static int estado_static;

    Light[] all_lights;
    public List<GameObject> intros;
    public List<GameObject> sceneries;
    public List<GameObject> sprite_fadex;
    public SpriteRenderer fader_stages;
    public List<GameObject> lights_off;
    public Animator wave;
    
    public int wave_start_test;
    public bool salta_intros;
    bool MENU_manda;
    public static bool salta_intros_static;

    /// <summary>
    /// Intro length in seconds for each wave, indexed by wave_n. The end-of-intro step fires 3
    /// seconds before this length.
    /// </summary>
    public List<float> duracion_intros;
    /// <summary>
    /// Current wave index, which this class keeps at 0 or 1. It indexes intros, sceneries,
    /// lights_off, sprite_fadex and duracion_intros, so each of those lists needs an entry at every
    /// index it reaches.
    /// </summary>
    public static int wave_n;
    public static bool wave_up;
    public static bool god_mode;
    public bool GODMODE_ON;
    public bool CAMPAIGN;
    public bool CAMPAIGN_VUELTA_2;
    [Tooltip("1-5  0 NO FORZAR")]
    public int FORZAR_LEVEL_SKIRMISH; 

    public static int HITS_wave_n;
    public static int SHOTS_wave_n;
    public static int HEADSHOTS_wave_n;
    public static int DOUBLEKILL_wave_n;


    /// <summary>
    /// Static, so the count carries across scene loads. Fader_scene resets it to 5 on game over,
    /// and Start raises it to 200 in god mode.
    /// </summary>
    public static int lives_n = 5;
    public static bool GAMEOVER_ON;
    public static bool fader_toggle = true;

    /// <summary>
    /// Game-over fade clock. It starts at 1 and the menu loads at 3, so about 2 seconds of
    /// Fader_scene frames pass between them.
    /// </summary>
    float trans = 1.0f;
    /// <summary>
    /// Seconds since the current intro began. It is reset to 0 by wave_up_on and on game over.
    /// </summary>
    float counterf;

    /// <summary>
    /// Latch so the end-of-intro step in Update fires once per intro. wave_up_on and game over
    /// re-arm it.
    /// </summary>
    bool fader_intros_toggle = true;
    /// <summary>
    /// Latch so fader_stages is switched on only once per game over. wave_up_on re-arms it.
    /// </summary>
    bool fader_game_toggle = true;
    

    public GameObject[] lives_ui;
    public GameObject[] lives_ui_left;

    public static float duracion_intro;
    public static float doublekill_timer;
    public static bool doublekill_repeat;
    /// <summary>
    /// Seconds a double-kill repeat has lasted. After 2.1 seconds Update clears the barrel flag and
    /// ends the repeat.
    /// </summary>
    float doublekill_timer2;
    void Start()
    {

        // A forced skirmish level (1 to 5) replaces the launch counter and is saved zero-based, so
        // forcing 3 stores P1level = 2. The final-game override skips this block and the three
        // that follow.
        if (FORZAR_LEVEL_SKIRMISH > 0 && !FINAL_GAME_MANAGER.FORZAR_FINAL_GAME)
        {
            launch_card.launch_counter = FORZAR_LEVEL_SKIRMISH;
            PlayerPrefs.SetInt("P1level", FORZAR_LEVEL_SKIRMISH - 1);


        }


        // The game type follows the CAMPAIGN flag: 1 for campaign, 0 otherwise.
        if (CAMPAIGN && !FINAL_GAME_MANAGER.FORZAR_FINAL_GAME)
        {
            launch_card.TYPE_of_GAME = 1;

        }

        if (!CAMPAIGN && !FINAL_GAME_MANAGER.FORZAR_FINAL_GAME)
        {
            launch_card.TYPE_of_GAME = 0;

        }



        // Records the campaign round for the active player: 2 with CAMPAIGN_VUELTA_2, otherwise 1.
        // The key ends in campaign_started3d in 3D mode and in campaign_started in VR mode.
        if (CAMPAIGN_VUELTA_2 && !FINAL_GAME_MANAGER.FORZAR_FINAL_GAME)
        {
            if (!start_manager.VR_MODE)
                PlayerPrefs.SetInt("P" + main_menu_GAME_SETUP.PLAYER_ACTIVE.ToString() + "campaign_started3d", 2);
            else
                PlayerPrefs.SetInt("P" + main_menu_GAME_SETUP.PLAYER_ACTIVE.ToString() + "campaign_started", 2);

        }

        if (!CAMPAIGN_VUELTA_2 && !FINAL_GAME_MANAGER.FORZAR_FINAL_GAME)
        {
            if (!start_manager.VR_MODE)
                PlayerPrefs.SetInt("P" + main_menu_GAME_SETUP.PLAYER_ACTIVE.ToString() + "campaign_started3d", 1);
            else
                PlayerPrefs.SetInt("P" + main_menu_GAME_SETUP.PLAYER_ACTIVE.ToString() + "campaign_started", 1);

        }




        AudioListener.volume = 0.0f;   // volumen de todo el audio igual a 0

        // The forced three-lives flag overrides the inspector's god mode.
        god_mode = GODMODE_ON;

        if (FINAL_GAME_MANAGER.FORZAR_3VIDAS)
        {
            god_mode = false;
        }


        // Set_lives runs before god mode raises lives_n to 200, and it caps the icons at 5 in any
        // case.
        Set_lives();

        if (god_mode)
        {
            lives_n = 200;

        }




        // When the launch menu ordered this stage, its choices replace the inspector values:
        // second_wave picks wave 1, and view_intro decides whether the intro plays.
        if (launch_card.menu_ordena) 
        {
            MENU_manda = true;
            
        }

        if (MENU_manda)
        {
            if (launch_card.second_wave)
            {
                wave_start_test = 1;               
            }
            else
            {
                wave_start_test = 0;               
            }

            if (launch_card.view_intro)
            {
                salta_intros = false;               
            }
            else
            {
                salta_intros = true;                
            }

        }
     
        // The final-game overrides force wave 0 and a played intro, but only when the menu did not
        // decide.
        if (FINAL_GAME_MANAGER.FORZAR_FINAL_GAME && !MENU_manda)
        {
            wave_start_test  = 0;
        }

        if (FINAL_GAME_MANAGER.FORZAR_INTROS && !MENU_manda)
        {
            salta_intros = false;
        }




            Debug.Log("player   _   launch_counter    en STAGE MANAGER");
        Debug.Log(main_menu_GAME_SETUP.PLAYER_ACTIVE);
        Debug.Log(launch_card.launch_counter);


        // Saved flag for the first wave of the chosen phase. When both it and the player's intro
        // setting are 1, the intro is skipped. In 3D mode the keys carry a 3d suffix.
        int salto2 = 0;

        int PLAYER = main_menu_GAME_SETUP.PLAYER_ACTIVE;

        if (!start_manager.VR_MODE)
        {
            // A launch counter of 9 takes the phase from the saved level plus one, so level3d 2
            // reads phase 3; any other counter names the phase directly.
            if (launch_card.launch_counter == 9)
            {


                int salto_level3d = (PlayerPrefs.GetInt("P" + PLAYER.ToString() + "level3d") + 1);

                salto2 = PlayerPrefs.GetInt("P" + PLAYER.ToString() + "fase" + salto_level3d.ToString() + "3dwave0");

                if (PlayerPrefs.GetInt("intros_yes_no3d") == 1 && salto2 == 1)
                    salta_intros = true;




                Debug.Log("LEVEL BY PLAYER 3D   INTRO BY PLAYER   en Stage MANAGER");
                Debug.Log(salto_level3d);
                Debug.Log(salto2);



            }
            else
            {

                salto2 = PlayerPrefs.GetInt("P" + PLAYER.ToString() + "fase" + launch_card.launch_counter.ToString() + "3dwave0");

                if (PlayerPrefs.GetInt("intros_yes_no3d") == 1 && salto2 == 1)
                    salta_intros = true;



            }

        }
        else
        {



            if (launch_card.launch_counter == 9)
            {


                int salto_level = (PlayerPrefs.GetInt("P" + PLAYER.ToString() + "level") + 1);

                salto2 = PlayerPrefs.GetInt("P" + PLAYER.ToString() + "fase" + salto_level.ToString() + "wave0");

                if (PlayerPrefs.GetInt("intros_yes_no") == 1 && salto2 == 1)
                    salta_intros = true;




            }
            else
            {

                salto2 = PlayerPrefs.GetInt("P" + PLAYER.ToString() + "fase" + launch_card.launch_counter.ToString() + "wave0");

                if (PlayerPrefs.GetInt("intros_yes_no") == 1 && salto2 == 1)
                    salta_intros = true;



            }

        }


        salta_intros_static = salta_intros;
        estado_static = estado;

        // GAMEOVER_ON is static and survives scene loads, so it has to be cleared for each new
        // stage.
        GAMEOVER_ON = false;
        // With the intro skipped, the state jumps straight to the value the end of the intro would
        // set; otherwise the inspector's estado stands.
        if (wave_start_test == 0 && salta_intros)
            estado_static = 1;
        if (wave_start_test == 1 && salta_intros)
            estado_static = 3;



        // Every active Light is switched off first. The wave's lights_off object is enabled
        // afterwards, so its own lights stay on.
        all_lights_off();


        wave_n = wave_start_test;

        duracion_intro = duracion_intros[wave_n];


        // Both branches enable the intro object; skipping the intro also enables the wave
        // animator.
        if (!salta_intros)
        { intros[wave_n].SetActive(true); }
        else
        {
            wave.gameObject.SetActive(true);
            intros[wave_n].SetActive(true);
        }

        // All sceneries are hidden so that only the current wave's scenery is visible.
        for (int i= 0; i < sceneries.Count; i++)
        {
            sceneries[i].SetActive(false);
        }

        sceneries[wave_n].SetActive(true);
        lights_off[wave_n].SetActive(true);


        if (main_menu_GAME_SETUP.DEMO == 1)
        {
            wave.SetBool("DEMO1", true);

        }


        // The wave animator receives its wave index only when its object is active, as it is
        // whenever the intro was skipped.
        if (wave.gameObject.activeSelf)
            wave.SetInteger("Cam_wave", wave_n);


    }

    /// <summary>
    /// Shows one life icon per life on both UI sets, capped at 5, so each array needs at least that
    /// many entries. It only switches icons on and never hides any, and it also resets the wave
    /// animator's speed to 1.
    /// </summary>
    void Set_lives()
    {
        wave.speed = 1.0f;

        int lives_ini = lives_n;

        if (lives_ini > 5)
            lives_ini = 5;





        for (int i = 0; i < lives_ini; i++ )
        {
            lives_ui[i].SetActive(true);
            lives_ui_left[i].SetActive(true);
        }

    }


    void Update()
    {
        // While a double-kill repeat is active, its own timer measures the 2.1-second window.
        if (doublekill_repeat)
        {

            doublekill_timer++;

            doublekill_timer2 += Time.deltaTime;

            if (doublekill_timer2 > 2.1f)
            {
                weapon_anim.doublekill_BARREL = false;
                doublekill_timer2 = 0;
                doublekill_repeat = false;
            }
        }

        doublekill_timer += Time.deltaTime;

        // Fader_scene is entered only in states 1 and 3, and the only work it does happens during
        // game over.
        if (fader_toggle)
        {
            if (estado_static == 1 || estado_static == 3)
                Fader_scene();
        }

        counterf += Time.deltaTime;

        // With duracion_intro at 12, this fires once counterf passes 9. It sets the state, enables
        // the fader and shows the wave's fade sprite, then the latch keeps it from repeating.
        if (fader_intros_toggle && counterf > duracion_intro - 3.0f)
        {
            Debug.Log("DURACION INTRO          WaveN           wave_start_test");
            Debug.Log(duracion_intro);
            Debug.Log(wave_n);
            Debug.Log(wave_start_test);

            if (wave_start_test == 0)
                estado_static = 1;
            if (wave_start_test == 1)
                estado_static = 3;


            fader_toggle = true;
            fader_intros_toggle = false;

            // Fade sprites exist only for waves 0 and 1.
            if (wave_n == 0)
                sprite_fadex[wave_n].SetActive(true);


            if (wave_n == 1)
                sprite_fadex[wave_n].SetActive(true);



        }


        

        if (wave_up)
        {

            wave_up_on();

        }




    }


    /// <summary>
    /// During game over, switches the stage fader on once and advances trans. At 3 it resets the
    /// intro timer and the lives, then loads the menu scene. trans moves only on frames when
    /// fader_toggle is set and the state is 1 or 3.
    /// </summary>
    void Fader_scene()
    {

        if (GAMEOVER_ON)
        {
            if (fader_game_toggle)
            {


                fader_stages.gameObject.SetActive(true);
                fader_game_toggle = false;

            }


            trans += Time.deltaTime;

            if (trans >= 3.0f)
            {
                counterf = 0;
                fader_intros_toggle = true;

                lives_n = 5;



              SceneManager.LoadScene("MAIN_MENU_VR");

            }
        }







    }

    void wave_up_on ()
    {

        // Leaving wave 0 redraws the life icons.
        if (wave_n == 0)
        {

            Set_lives();

        }
        



        // In campaign mode the saved level rises by one, and a new scene is loaded only while the
        // old level is below 4; at 4 or above wave_up is cleared and it returns, so the level rises
        // once.
        if (wave_n >= 1)
        {




            if (!start_manager.VR_MODE)
            {


                if (launch_card.TYPE_of_GAME == 1)
                {
                    int player_level = PlayerPrefs.GetInt("P" + PlayerPrefs.GetInt("CurrentPlayer3d").ToString() + "level3d");
                    PlayerPrefs.SetInt("P" + PlayerPrefs.GetInt("CurrentPlayer3d").ToString() + "level3d", (player_level + 1));


                    if (player_level < 4)
                        SceneManager.LoadScene("MAIN_MENU_VR");           // LEVEL UP
                    else
                    { wave_up = false; return; }

                }

            }
            else
            {
                if (launch_card.TYPE_of_GAME == 1)
                {
                    int player_level = PlayerPrefs.GetInt("P" + PlayerPrefs.GetInt("CurrentPlayer").ToString() + "level");
                    PlayerPrefs.SetInt("P" + PlayerPrefs.GetInt("CurrentPlayer").ToString() + "level", (player_level + 1));


                    if (player_level < 4)
                        SceneManager.LoadScene("MENU_ISLAND_VR");        // LEVEL UP
                    else
                    { wave_up = false; return; }


                }

            }


            // LoadScene takes effect at the end of the frame, so the rest of this method still
            // runs in the current scene.
            wave_n = 0;

            if (launch_card.TYPE_of_GAME == 0)
            { SceneManager.LoadScene("MAIN_MENU_VR"); }
          

        }


           

            // Restarting counterf and re-arming the latch times the new wave's intro from zero.
            fader_intros_toggle = true;
            counterf = 0;


            // The intro is enabled before all_lights_off so that its lights are active, found and
            // switched off; then it is hidden together with the scenery.
            intros[wave_n].SetActive(true);
            all_lights_off();




            intros[wave_n].SetActive(false);        // APAGANDO INTROS
            sceneries[wave_n].SetActive(false);     // APAGANDO ESCENARIOS


        // Traced: from wave 0 this gives 1. From wave 1 the block above reset wave_n to 0, so it
        // comes back to 1.
        if (wave_n < 1)
        { wave_n++; }


            fader_stages.gameObject.SetActive(true);        // ACTIVANDO FADER

        // Duration, scenery and light set all follow the new wave_n.
        duracion_intro = duracion_intros[wave_n];

        sceneries[wave_n].SetActive(true);                  //ACTIVANDO ESCENARIOS
        lights_off[wave_n].SetActive(true);


        wave.gameObject.SetActive(false);

        intros[wave_n].SetActive(true);

        // Clearing the flag makes the swap run once for each time wave_up is raised.
        wave_up = false;


        // Re-arms the once-per-game-over fader switch.
        fader_game_toggle = true;

    

    }

    void all_lights_off()
    {
        // FindObjectsOfType returns only Lights on active objects, so lights under inactive
        // objects keep their state.
        all_lights = FindObjectsOfType(typeof(Light)) as Light[];

        foreach (Light lightGameObject in all_lights)
        {

            lightGameObject.gameObject.SetActive(false);
        }

    }
}
