/*
 * Runs the title screen. It picks a language from the system setting and asks once for consent,
 * then lets the player choose VR or 3D mode. Unless a purchase is saved, it shows an interstitial
 * ad; after that it waits for a press, fades to black and loads the main menu scene. Start
 * subscribes the ad callbacks, restores the saved fire bindings and fills the texts. Update passes
 * through gates in order: internet, consent and mode, then either the ad timeline or a short
 * delay, then input. The ad callbacks only set flags that Update reads on later frames, and each
 * one unsubscribes itself when it fires.
 */
using UnityEngine;
using UnityEngine.UI;


using UnityEngine.SceneManagement;


public class start_manager : MonoBehaviour
{


    /// <summary>
    /// Keyboard fire key parsed from the saved KEY_fire name; fire_joy is the saved axis name for
    /// the gamepad.
    /// </summary>
    KeyCode keycodeResult;
    string fire_joy;

    /// <summary>
    /// Input is read only once this is true: after the ad closes, after the ad timeout, or after
    /// the delay on the purchased path.
    /// </summary>
    bool can_start;

    /// <summary>
    /// Set by a press or by the 3D mode button; it starts the fade to the menu.
    /// </summary>
    bool pushed;

    /// <summary>
    /// Seconds since the start texts appeared; past 4 the player may press.
    /// </summary>
    float start_counter;
    /// <summary>
    /// fade_counter times the scene load at 1.2 seconds; trans drives the alpha of the black image.
    /// </summary>
    float fade_counter;
    float trans;
    public Image black_L;

    public Text[] start_text;
    public Text version;

    public GameObject canvas_left;
    public GameObject canvas_right;

    /// <summary>
    /// While this is false Update returns at once, so an offline player without a purchase stays on
    /// the connection warning.
    /// </summary>
    bool internet_on;
    public Text ID_text;
    public Text revoke_text;
    public Text terms_text;
    public Text accept;
    public Text reject;
    public Text link_terms;
    public Text link_privacy;
    public Text link_terms_under;
    public Text link_privacy_under;


    /// <summary>
    /// Static mode choice that other classes read; stage_manager uses it to pick PlayerPrefs keys
    /// and scenes.
    /// </summary>
    public static bool VR_MODE;

    /// <summary>
    /// LANGUAGE is only 0 (English) or 1 (Spanish) and picks the consent, mode and warning texts.
    /// LANG_start ranges from 0 to 5 and picks the intro texts.
    /// </summary>
    int LANGUAGE;
    int LANG_start;
    bool SHOW_MESSAGES;

    public Text dino_comprado;
    public Text check_progress;
    static int checks;

    #region admob published


    /// <summary>
    /// ad_loaded, ad_is_open and ad_closed are set by callbacks. ad_was_loaded and ad_was_closed
    /// are latches in Update that make showing and closing happen once.
    /// </summary>
    bool ad_loaded;
    bool ad_is_open;
    bool ad_closed;
    bool ad_was_closed;
    bool ad_was_loaded;
    float ad_counter;

    public Image ad_loading_bar;
    public Image ad_load_back_bar;

    public Text internet_ready;

    /// <summary>
    /// 3 means not purchased and enables ads; 0 means purchased.
    /// </summary>
    public static int PURCHASED;

    bool GDPR_aceptado;
    bool GDPR_window_on;
    public GameObject GDPR_window;

    public Animator gamelogo;

    public GameObject buttonvrmode;
    public GameObject button3dmode;

    bool mode_chosen;

    bool chosen_gdpr;

    float chosen_counter;

    bool showed_buttons;

    public Text modo3D_text;
    public Text modoVR_text;


    #endregion

    #region GDPR texts ESP and ENG
    public const string COINS_BOOST = "dino_vr_open_key";

    string ID_texto_esp = "Para jugar debes dar tu consentimiento para que Landerex divulgue el ID de publicidad de tu dispositivo a las empresas de redes de publicidad indicadas en la Política de privacidad con el fin de adaptar los anuncios del juego a tus preferencias personales.";
    string ID_texto_eng = "To play this game you must give your consent for Landerex to disclose the advertising ID of your device to the advertising network companies indicated in the privacy policy for the purpose of serving ads based on your personal preferences.";

    string revoke_texto_esp = "Puedes cancelar tu consentimiento en cualquier momento en los Ajustes del Juego.";
    string revoke_texto_eng = "You can always withdraw your consent at any time in the Game Settings.";

    string enduser_texto_eng = "By accepting you also confirm that you are over 13 years of age, have read and understood the Privacy Policy and agree to the terms of use.";
    string enduser_texto_esp = "Al aceptar también confirmas que eres mayor de 13 años y has leído y aceptado la Política de privacidad de Landerex y los Términos de uso.";

    /// <summary>
    /// These pairs are indexed by LANGUAGE: English first, Spanish second.
    /// </summary>
    string[] link_privacy_texto = new string[]
    {
        "* PRIVACY POLICY",
        "* POLITICA DE PRIVACIDAD"
    };
    string[] link_terms_texto = new string[]
    {
        "* TERMS OF USE",
        "* TERMINOS DE USO"
    };
    string[] link_privacy_under_texto = new string[]
    {
        "     __________",
        "     _______________"
    };
    string[] link_terms_under_texto = new string[]
    {
        "    _________",
        "    ___________"
    };
    string[] accept_texto = new string[]
    {
        "ACCEPT",
        "ACEPTAR"
    };
    string[] reject_texto = new string[]
    {
        "CLOSE  APP",
        "CERRAR  APP"
    };

     string[] modo3d_texto = new string[]
    {
        "3D MODE",
        "MODO 3D"
    };
 string[] modovr_texto = new string[]
{
    "VR MODE",
    "MODO VR"
};
    #endregion



    string[] internet_texto = new string[]
    {
        "INTERNET CONNECTION REQUIRED",
        "REQUIERE CONEXIÓN A INTERNET"
    };

    #region Texts "Intro" in 6 languages
    /// <summary>
    /// The intro texts are indexed by LANG_start, in the same language order as the system-language
    /// check in Start.
    /// </summary>
    string[] sit_text = new string[]
    {
        "PLEASE, SIT  DOWN",
        "POR  FAVOR, TOMA  ASIENTO",
        "1- BITTE SETZEN SIE SICH",
        "1- S'IL VOUS PLAÎT ASSEYEZ VOUS",
        "1- SI PREGA DI SEDERSI",
        "POR FAVOR, SENTE-SE"
    };
    string[] wear_text = new string[]
    {
        "BEFORE  WEARING  YOUR  VR  HEADSET",
        "ANTES  DE  PONERTE  TUS  GAFAS  VR",
        "2- SIE  DAS  VR-HEADSET  AUFSETZEN",
        "2- METTEZ  VOTRE  CASQUE  VR",
        "2- INDOSSA  IL  VISORE  VR",
        "ANTES DE USAR OS ÓCULOS DE REALIDADE VIRTUAL"
    };
    string[] press_text = new string[]
    {
        "TAP TO START",
        "TOCA LA PANTALLA",
        "TIPPE AUF DEN BILDSCHIRM",
        "APPUYEZ SUR L'ÉCRAN",
        "TOCCA LO SCHERMO",
        "CLIQUE PARA COMEÇAR"
    };
    string[] tap_text = new string[]
    {
        "Bluetooth Controller:\nPRESS ACTION BUTTON",
        "Controlador Bluetooth:\nPULSA EL BOTÓN \"ACCIÓN\"",
        "Bluetooth Controller:\nDRÜCKEN SIE DIE TASTE \"AKTION\"",
        "Contrôleur de bluetooth:\nAPPUYER SUR LE BOUTON \"ACTION\"",
        "Bluetooth Controller:\nPREMA IL PULSANTE DI \"AZIONE\"",
        "Controlador Bluetooth:\nPRESSIONE O BOTÃO \"ACTION\""
    };
    #endregion






    #region Colors
    /// <summary>
    /// A is the colour of the black image; Update raises its alpha during the fade. B marks the
    /// connection warning.
    /// </summary>
    Color A = Color.white;
    Color B = Color.red;
    Color C = Color.white;

    #endregion








    #region Events_Callbacks_Ads
    /// <summary>
    /// Each ad handler removes itself, so it acts at most once for each subscription made in Start.
    /// </summary>
    void OnInterstisialsOpen()
    {
        GoogleMobileAd.OnInterstitialOpened -= OnInterstisialsOpen;
        ad_is_open = true;
    }
    void OnInterstisialsClosed()
    {
        GoogleMobileAd.OnInterstitialClosed -= OnInterstisialsClosed;
        ad_closed = true;
    }

    void OnInterstisialsLoaded()
    {
        PlayerPrefs.SetInt("ad_loaded", 1);
        GoogleMobileAd.OnInterstitialLoaded -= OnInterstisialsLoaded;
        ad_loaded = true;
    }

    /// <summary>
    /// A failed load removes all four handlers and reports the ad as closed, so Update goes on to
    /// the start texts as if an ad had run.
    /// </summary>
    void OnInterstisialsFailed(int errorCode)
    {

        GoogleMobileAd.OnInterstitialLoaded -= OnInterstisialsLoaded;
        GoogleMobileAd.OnInterstitialOpened -= OnInterstisialsOpen;
        GoogleMobileAd.OnInterstitialClosed -= OnInterstisialsClosed;
        GoogleMobileAd.OnInterstitialFailedLoading -= OnInterstisialsFailed;
        ad_closed = true;
        ad_loading_bar.gameObject.SetActive(false);
        ad_load_back_bar.gameObject.SetActive(false);
    }
    #endregion


    /// <summary>
    /// Mode button handler. It only records the mode and hides the buttons; the player still has to
    /// press once can_start is set.
    /// </summary>
    public void modoVR()
    {
        gamelogo.SetBool("logo_out", true);

        mode_chosen  = true;
        VR_MODE = true;
        button3dmode.SetActive(false);
        buttonvrmode.SetActive(false);

    }
    /// <summary>
    /// Also sets pushed, so the fade to the menu begins on the next frame that reaches the
    /// transition block, without waiting for can_start or an ad.
    /// </summary>
    public void modo3D()
    {

        pushed = true;

        gamelogo.SetBool("logo_out", true);

        mode_chosen = true;
        
        button3dmode.SetActive(false);
        buttonvrmode.SetActive(false);

        VR_MODE = false;
    }




    void Start()
    {

        #region AD LOADER
        // Clears the saved flag at every launch, so it reads 1 only if an ad loaded during this
        // run.
        if (PlayerPrefs.GetInt("ad_loaded") == 1)
        {
            PlayerPrefs.SetInt("ad_loaded", 0);
        }



        // COMPROBAR IAP


        PURCHASED = 3;            // 3        NO COMPRADO   

            if (PlayerPrefs.GetInt("Purchased") == 1)
                PURCHASED = 0;  // comprado, sin anuncios






        // Without a purchase a connection is required. Offline, the warning appears in red and
        // internet_on stays false, which halts Update; a purchase skips the check.
        if (PURCHASED == ( 3))            // 3        NO COMPRADO
        { 
            if(Application.internetReachability == NetworkReachability.NotReachable) // no internet
            {
                internet_ready.color = B;
                internet_ready.gameObject.SetActive(true);
            }               
             else
                internet_on = true;
        }
        else
        {
            internet_on = true;    // ya comprado, sin internet     
        }
 


            // The four handlers are subscribed before the load is requested, so no early callback
            // is missed.
            if (PURCHASED == ( 3))   // 3        NO COMPRADO
        {
            GoogleMobileAd.Init();
            GoogleMobileAd.SetGender(GoogleGender.GoogleGenderMale);
            GoogleMobileAd.OnInterstitialLoaded += OnInterstisialsLoaded;
            GoogleMobileAd.OnInterstitialOpened += OnInterstisialsOpen;
            GoogleMobileAd.OnInterstitialClosed += OnInterstisialsClosed;
            GoogleMobileAd.OnInterstitialFailedLoading += OnInterstisialsFailed;
            GoogleMobileAd.LoadInterstitialAd();
        }
        #endregion



        dino_comprado.gameObject.SetActive(false);
        check_progress.gameObject.SetActive(false);

        #region Language Check
            // System languages not listed here leave LANG_start at 0, which is English.
            if (Application.systemLanguage == SystemLanguage.English)
            { LANG_start = 0; }

            if (Application.systemLanguage == SystemLanguage.Spanish)
            { LANG_start = 1; }

            if (Application.systemLanguage == SystemLanguage.German)
            { LANG_start = 2; }

            if (Application.systemLanguage == SystemLanguage.French)
            { LANG_start = 3; }

            if (Application.systemLanguage == SystemLanguage.Italian)
            { LANG_start = 4; }

            if (Application.systemLanguage == SystemLanguage.Portuguese)
            { LANG_start = 5; }
        #endregion

        #region Si es primera vez arranque el juego - Se ajusta: FIRE BUTTON GAMEPAD & KEYB; PLAYER 1 CURRENT
        // An empty GAMEPAD_fire marks a first launch: default fire bindings are written, and
        // player 1 becomes current in both modes.
        if (PlayerPrefs.GetString("GAMEPAD_fire") == string.Empty)
        {
            PlayerPrefs.SetString("GAMEPAD_fire", "J1_B0");
            PlayerPrefs.SetInt("GAMEPAD_fire_id", 17);
            PlayerPrefs.SetString("KEY_fire", "Joystick1Button2");
            PlayerPrefs.SetInt("KEY_fire_id", 0);
            PlayerPrefs.SetInt("CurrentPlayer", 1);
            PlayerPrefs.SetInt("CurrentPlayer3d", 1);

        }
        #endregion

        // Only English and Spanish have consent, mode and warning texts; German, for example,
        // gives LANG_start 2 but LANGUAGE 0.
        if (LANG_start < 2)
        {
            LANGUAGE = LANG_start;
        }
        else
        {
            LANGUAGE = 0;
        }


        PlayerPrefs.SetInt("Language", LANGUAGE); // el elegido //


        // Enum.Parse throws on a name that is not a KeyCode member; the first-launch block writes
        // a valid default.
        keycodeResult = (KeyCode)System.Enum.Parse(typeof(KeyCode), PlayerPrefs.GetString("KEY_fire"));
        fire_joy = PlayerPrefs.GetString("GAMEPAD_fire");


    
        #region Mensajes conexion a internet
        internet_ready.text = internet_texto[LANGUAGE].ToString();
            #endregion

        modoVR_text.text = modovr_texto[LANGUAGE].ToString();
        modo3D_text.text = modo3d_texto[LANGUAGE].ToString();

        #region Mensajes en pantalla al usuario por idioma
        // Each text is set twice, once for each of the two canvases, so start_text needs eight
        // entries.
        start_text[0].text = sit_text[LANG_start];
        start_text[1].text = sit_text[LANG_start];
        start_text[2].text = wear_text[LANG_start];
        start_text[3].text = wear_text[LANG_start];
        start_text[4].text = press_text[LANG_start];
        start_text[5].text = press_text[LANG_start];
        start_text[6].text = tap_text[LANG_start];
        start_text[7].text = tap_text[LANG_start];
        #endregion 
        #region GDPR Check or open window
        // Consent already saved skips the window. Otherwise the window texts are filled and Invoke
        // opens the window after 3 seconds, calling open_gdpr by name.
        if (PlayerPrefs.GetInt("GDPR") == 1)
        {
   
            chosen_gdpr = true;
            GDPR_aceptado = true;
        }
        else
        {
            GDPR_aceptado = false;
            link_terms.text = link_terms_texto[LANGUAGE].ToString();
            link_privacy.text = link_privacy_texto[LANGUAGE].ToString();
            link_terms_under.text = link_terms_under_texto[LANGUAGE].ToString();
            link_privacy_under.text = link_privacy_under_texto[LANGUAGE].ToString();
            accept.text = accept_texto[LANGUAGE].ToString();
            reject.text = reject_texto[LANGUAGE].ToString();

            if (LANGUAGE == 0)
            {
                ID_text.text = ID_texto_eng.ToString();
                revoke_text.text = revoke_texto_eng.ToString();
                terms_text.text = enduser_texto_eng.ToString();
            }
            else
            {
                ID_text.text = ID_texto_esp.ToString();
                revoke_text.text = revoke_texto_esp.ToString();
                terms_text.text = enduser_texto_esp.ToString();
            }
            Invoke("open_gdpr", 3.0f);
        }
        #endregion
    }






    void Update()
    {

        if (!internet_on)
            return;

        // The mode buttons appear once 2.3 seconds have passed and consent is given. Until a mode
        // is chosen, every frame returns here, and chosen_counter keeps running.
        if (!mode_chosen)
        {
            chosen_counter += Time.deltaTime;

            if (chosen_counter > 2.3f && chosen_gdpr)
            {
                if (!showed_buttons)
                { 
                button3dmode.SetActive(true);
                buttonvrmode.SetActive(true);

                showed_buttons = true;
                }
            }
            else
            { return; }
        }






        if (!chosen_gdpr || !mode_chosen)
                return;


        #region GDPR or IAP Logic
        if (GDPR_aceptado)
            {
                // Ad timeline counted from the frame both gates open: the bar appears at 5
                // seconds, the ad is shown once it has loaded and 5.2 seconds have passed, and if
                // nothing has loaded by 25 seconds the start texts appear and input is allowed.
                if(PURCHASED == 3)               // Anuncios
                {
                    #region Ad Counter and Bar Progress

                    ad_counter += Time.deltaTime;
                    

                    // The bar grows from 5 seconds and reaches full width at 6.2: (6.2 - 5) / 1.2
                    // = 1, where it stays.
                    if (!ad_was_closed && ad_counter > 5.0f)
                    ad_loading_bar.rectTransform.localScale = new Vector2(Mathf.Clamp01((ad_counter - 5.0f) / 1.2f), 1.0f); 

                        if (!ad_was_closed && !ad_is_open && ad_counter > 5.0f)
                        {
                            ad_loading_bar.gameObject.SetActive(true);
                            ad_load_back_bar.gameObject.SetActive(true);

                        }
                      
                        if (!ad_was_loaded && ad_loaded && ad_counter > 5.2f)
                        {
                            ad_loading_bar.gameObject.SetActive(false);
                            ad_load_back_bar.gameObject.SetActive(false);
                            GoogleMobileAd.ShowInterstitialAd();
                                                      
                        // Marked open as soon as the show is requested, which keeps the bar from
                        // reappearing before the Open callback arrives.
                        ad_is_open = true;
                            ad_was_loaded = true;

                        }


                    
                    // Timeout path: the handlers are removed only in VR mode, and can_start is set
                    // directly instead of waiting for start_counter.
                    if ( ad_counter > 25.0f && !ad_loaded && !ad_was_closed)   // no ha dado tiempo a abrir el anuncio
                    {
                        if(VR_MODE)
                        {
                            GoogleMobileAd.OnInterstitialLoaded -= OnInterstisialsLoaded;
                            GoogleMobileAd.OnInterstitialOpened -= OnInterstisialsOpen;
                            GoogleMobileAd.OnInterstitialClosed -= OnInterstisialsClosed;
                            GoogleMobileAd.OnInterstitialFailedLoading -= OnInterstisialsFailed;
                        }


                        canvas_left.SetActive(true);
                        canvas_right.SetActive(true);
                        ad_loading_bar.gameObject.SetActive(false);
                        ad_load_back_bar.gameObject.SetActive(false);
                        can_start = true;
                    }
                    



                #endregion

                    #region Ad End and Pusheable
                    // On the first frame after the close, the start texts appear and the bars
                    // hide; start_counter then grows until input opens 4 seconds later.
                    if (ad_closed)
                    {
                    
                        ad_is_open = false;
                        ad_was_closed = true;

                        if (start_counter == 0)
                        {
                            canvas_left.SetActive(true);
                            canvas_right.SetActive(true);
                            ad_loading_bar.gameObject.SetActive(false);
                            ad_load_back_bar.gameObject.SetActive(false);

                        }

                        start_counter += Time.deltaTime;
                    }

                    #endregion
                }

                else                                // IAP
                {
                #region Start with some delay

                    // Purchased path: the start texts appear once after 3 seconds, and input opens
                    // 4 seconds after that, about 7 seconds in all.
                    ad_counter += Time.deltaTime;

                    if (ad_counter > 3.0f)
                    {
                    start_counter += Time.deltaTime;


                            if (!SHOW_MESSAGES)
                            {
                                canvas_left.SetActive(true);
                                canvas_right.SetActive(true);

                                SHOW_MESSAGES = true;
                            }

                      
                    }

                    #endregion
                }
            }


            if (start_counter > 4.0f)
            {
                can_start = true;
            }

        #endregion

        #region Transition and trigger new level
        // trans starts at 0 and grows by the frame time, so the black image is fully opaque after
        // about 1 second; Start_main_menu follows at 1.2 seconds.
        if (pushed)
            {

                fade_counter += Time.deltaTime;

                trans += Time.deltaTime;

                A.a = trans;

                black_L.color = A;
                if (fade_counter > 1.2f)
                {
                    Start_main_menu();
                }


            }

            #endregion

            #region Pushign to go on
            if (can_start)
            {
                // Any one input starts the fade: the Cardboard trigger, the Mouse 0 button, the
                // saved gamepad axis above 0.1, or the saved fire key.
                if (Cardboard.SDK.Triggered || Input.GetButton("Mouse 0") || Input.GetAxis(fire_joy) > .1f || Input.GetKey(keycodeResult))
                {
                    pushed = true;
                }
            }
        #endregion
    }

    void open_gdpr()
    {
        GDPR_window_on = true;
        GDPR_window.SetActive(true);
    }

    /// <summary>
    /// Saving consent skips the window on later launches. The mode buttons then appear through
    /// Update's 2.3-second timer, which is already running.
    /// </summary>
    public void grpr_accept()
    {
        chosen_gdpr = true;
        GDPR_window.SetActive(false);
        PlayerPrefs.SetInt("GDPR", 1);
        GDPR_aceptado = true;
    }

    /// <summary>
    /// Refusing consent quits the application.
    /// </summary>
    public void grpr_deny()
    {
        Application.Quit();
    }

    /// <summary>
    /// Opens the Spanish page for LANGUAGE 1 and the English page otherwise; read_end_user follows
    /// the same rule.
    /// </summary>
    public void read_privacy()
    {
        if (LANGUAGE == 1)
        {
            Application.OpenURL("https://www.landerex.example/pages/es/privacidad.html");
        }
        else
        {
            Application.OpenURL("https://www.landerex.example/pages/en/privacyen.html");
        }
    }

    public void read_end_user()
    {
        if (LANGUAGE == 1)
        {
            Application.OpenURL("https://www.landerex.example/pages/es/terminos.html");
        }
        else
        {
            Application.OpenURL("https://www.landerex.example/pages/en/termsen.html");
        }
    }



    public void Start_main_menu()
    {
       // The Loaded handler stays, so an ad that loads after the menu opens is still kept for the
       // launch card; the others would touch this screen after it is gone.
       GoogleMobileAd.OnInterstitialOpened -= OnInterstisialsOpen;
       GoogleMobileAd.OnInterstitialClosed -= OnInterstisialsClosed;
       GoogleMobileAd.OnInterstitialFailedLoading -= OnInterstisialsFailed;
       SceneManager.LoadScene("MAIN_MENU_VR");
    }



}
