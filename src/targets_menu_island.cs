/*
 * Drives a dinosaur and weapon selection menu: it loads the player's saved level, unlocks that
 * many dinosaur and weapon buttons, and fills localized labels from two-entry string tables
 * indexed by LANGUAGE. Start picks the highest unlocked dinosaur and weapon and calls the same
 * public Set methods that the buttons use. Each Set method records the previous index and raises a
 * change flag. Update then blinks the old and new models for half a second, types the dinosaur
 * name out letter by letter, and swaps the highlighted target part (body or head) on a 16 second
 * cycle.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class targets_menu_island : MonoBehaviour
{
    /// <summary>
    /// Shown only while the pterosaur is selected; every other dinosaur Set method hides it.
    /// </summary>
    public GameObject BABY_ptera;
    /// <summary>
    /// Appended after the last typed letter of the name; Update removes it before adding the next
    /// letter and again when typing ends.
    /// </summary>
    private string cursor = "_";
    /// <summary>
    /// Its "properties_on" bool is set true a quarter second into a dinosaur change and set false
    /// by Disable_dinos.
    /// </summary>
    public Animator properties;

    /// <summary>
    /// DINOS and LIGHT_DINOS are indexed by dino_active, so both must be at least as long as the
    /// highest index used, which is 7.
    /// </summary>
    public GameObject[] DINOS;
    public GameObject[] WEAPONS;
    public GameObject[] LIGHT_DINOS;
    /// <summary>
    /// Index i of BUTTONS_DINO pairs with index i of BUTTONS_SEL (its selection marker) and with
    /// dino_active value i.
    /// </summary>
    public Button[] BUTTONS_DINO;
    /// <summary>
    /// Index of the selected dinosaur: 0 compsognathus through 7 rex, matching the order of the Set
    /// methods. Start overwrites this default for every level.
    /// </summary>
    int dino_active = 2;
    /// <summary>
    /// Loops bounded by BUTTONS_DINO.Length also index this array, so it must be at least as long.
    /// </summary>
    public Image[] BUTTONS_SEL;
    public Button[] BUTTONS_WEAPONS;
    public Image[] WEAPONS_SEL;
    public Text DINO_name;
    /// <summary>
    /// Full name text that the typewriter effect in Update copies from, one character per step.
    /// </summary>
    string DINO_name_fx;
    /// <summary>
    /// Character count captured by DINO_name_reset; typing stops once DINO_name_index reaches it.
    /// </summary>
    int DINO_name_lenght;
    int DINO_name_index;
    /// <summary>
    /// Zero means the typewriter is idle. DINO_name_reset sets it to 0.1 so the positive check in
    /// Update starts it running.
    /// </summary>
    float DINO_name_counter;

    /// <summary>
    /// Index of the selected weapon into WEAPONS, BUTTONS_WEAPONS and WEAPONS_SEL, from 0 to 4 as
    /// set by SetSPAS through SetM4.
    /// </summary>
    int weapon_active = 0;
    //TARGETS
    float counter;
    public GameObject COMPSOG_BODY;
    /// <summary>
    /// body_on and head_on alternate in SetTargets. Starting with body_on true means the first
    /// phase of the cycle shows the body.
    /// </summary>
    private bool body_on = true;
    public GameObject DILOPHO_BODY;

    public GameObject RAPTOR_HEAD;
    public GameObject RAPTOR_BODY;

    public GameObject PTERO_HEAD;
    public GameObject PTERO_BODY;

    public GameObject TRIKE_HEAD;
    public GameObject TRIKE_BODY;

    public GameObject SPINO_BODY;
    public GameObject SPINO_HEAD;

    public GameObject STEGO_BODY;
    public GameObject STEGO_HEAD;

    /// <summary>
    /// Not reset by the Set methods, so after a dinosaur change the cycle resumes in whichever
    /// phase it was in.
    /// </summary>
    bool head_on;
    public GameObject texto_cabeza;
    public GameObject texto_cabeza_n;
   
    public GameObject texto_cuerpo;
    public GameObject texto_cuerpo_n;

    public GameObject REX_properties;

    public GameObject texto_REX1;
    public GameObject texto_REX1_n;
    public GameObject texto_REX2;
    public GameObject texto_REX2_n;
    public GameObject texto_REX3;
    public GameObject texto_REX3_n;
    public GameObject texto_REX4;
    public GameObject texto_REX4_n;

    public Text texto_altura;
    public Text texto_fuerza;
    public Text texto_especial;
    public Text texto_cabeza_damage;

    /// <summary>
    /// Taken from this GameObject in Start; played only by Disable_dinos.
    /// </summary>
    private AudioSource appear_target;
    /// <summary>
    /// Every per-language table below is indexed by this value. Most hold two entries, so only 0
    /// and 1 resolve without an index error.
    /// </summary>
    [Tooltip("0 ENG 1 ESP 2 GER 3 FRA 4 ITA")]
    public int LANGUAGE = 0;
    //---------

    bool change_dino = false;
    /// <summary>
    /// While true, Update blinks the weapon models. It is cleared once wchange_counter passes 0.5
    /// s.
    /// </summary>
    bool change_weapon = false;
    bool change_weapon_toggle = false;
    /// <summary>
    /// Time since the dinosaur change began. Below 0.25 s ChangeDinos blinks the previous dinosaur,
    /// above it the new one, and at 0.5 s the change ends.
    /// </summary>
    float change_counter = 0f;
    float wchange_counter = 0f;
    /// <summary>
    /// Used by both the dinosaur and the weapon transitions. Each one adds the frame time to it, so
    /// when both run in the same frame it advances twice.
    /// </summary>
    float change_blink_counter = 0f;
    /// <summary>
    /// Flipped on each ChangeDinos call so the model alternates between shown and hidden. Setting
    /// it true right before the final call makes that call show the model.
    /// </summary>
    bool change_dino_toggle = true;
    /// <summary>
    /// Keeps the animator bool from being set again on every frame after 0.25 s. It is re-armed
    /// when a change finishes.
    /// </summary>
    bool counter_target_off = true;
    /// <summary>
    /// Index the blink shows during the first quarter second. Start sets it equal to the new index,
    /// so the initial blink toggles one model only.
    /// </summary>
    int dino_anterior;
    int weapon_anterior;

    //weapons
    public Text weapon_name;
    public Text weapon_charac;
    public Text weapon_charge_time;
    public Text weapon_power;
    public Text weapon_stability;

    public Text jugador;
    public Text armas;
    public Text dinos;
    public Text comenzar;

    public Text altura;
    public Text fuerza;
    public Text especial;
    public Text cuerpo;
    public Text cabeza;


    /// <summary>
    /// Stage titles, English at index 0 and Spanish at index 1, pushed into the fase Text fields by
    /// Set_lang_texts.
    /// </summary>
    private string[] fase1_title = new string[2] { "JUNGLE","JUNGLA"};
    private string[] fase2_title = new string[2] { "CLIFFS", "ABISMO" };
    private string[] fase3_title = new string[2] { "DESERT", "DESIERTO" };
    private string[] fase4_title = new string[2] { "VOLCANO", "VOLCÁN" };
    private string[] fase5_title = new string[2] { "FORTRESS", "FORTALEZA" };
    


    private string[] jugador_title = new string[2] { "PLAYER", "JUGADOR" };
    private string[] armas_title = new string[2] { "INFO WEAPONS", "INFO ARMAS" };
    private string[] dinos_title = new string[2] { "INFO DINOSAURS", "INFO DINOSAURES" };

    public Text recarga;
    public Text dagno;
    public Text rango;

    public Text fase1;
    public Text fase2;
    public Text fase3;
    public Text fase4;
    public Text fase5;

    /// <summary>
    /// The only table with a third entry, but the shared LANGUAGE index still has to work on the
    /// two-entry tables.
    /// </summary>
    private string[] recarga_lang = new string[3] { "RELOAD","RECARGA","NACHLADEN" };
    private string[] dagno_lang = new string[2] { "DAMAGE", "DAÑO" };
    private string[] rango_lang = new string[2] { "RANGE","ALCANCE" };

    /// <summary>
    /// The recarga, rango and tipo_armas tables are numbered 1 to 5 to match weapon_active 0 to 4.
    /// SetSPAS uses the ones numbered 1, and SetM4 uses the ones numbered 5.
    /// </summary>
    private string[] recarga1_n = new string[2] {"2 sec", "2 seg" };
    private string[] recarga2_n = new string[2] { "1 sec", "1 seg" };
    private string[] recarga3_n = new string[2] { "0,5 sec", "0,5 seg" };
    private string[] recarga4_n = new string[2] { "0,5 sec", "0,5 seg" };
    private string[] recarga5_n = new string[2] { "-", "-" };

    private string[] rango1_n = new string[2] { "LOW", "CORTO" };
    private string[] rango2_n = new string[2] { "LOW", "CORTO" };
    private string[] rango3_n = new string[2] { "MEDIUM", "MEDIO" };
    private string[] rango4_n = new string[2] { "HIGH", "ALTO" };
    private string[] rango5_n = new string[2] { "MEDIUM", "MEDIO" };

    //tipo de arma------
    private string[] tipo_armas_lang1 = new string[2] { "SHOTGUN\nManual (Pump action) 1x", "ESCOPETA\nManual (Cargador de bombeo) 1x" };
    private string[] tipo_armas_lang2 = new string[2] { "SHOTGUN\nSemi-automatic 1x", "ESCOPETA\nSemi-automática 1x" };
    private string[] tipo_armas_lang3 = new string[2] { "ASSAULT RIFLE\nSemi-automatic 6x", "RIFLE DE ASALTO\nSemi-automático 6x" };
    private string[] tipo_armas_lang4 = new string[2] { "ASSAULT RIFLE\nSemi-automatic 9x", "RIFLE DE ASALTO\nSemi-automático 9x" };
    private string[] tipo_armas_lang5 = new string[2] { "ASSAULT RIFLE\nAutomatic 20x", "FUSIL DE ASALTO\nAutomático 20x" };
    //---------------

    private int active_dino_buttons = 3;
    /// <summary>
    /// Number of leading weapon buttons shown and made clickable, equal to max_level + 1 and capped
    /// at 5 in Start. The dinosaur count above it starts at 3, which level 0 keeps.
    /// </summary>
    private int active_weapons_buttons = 1;

    //select explosign button
    public GameObject SPAS;
    public GameObject MSB;
    public GameObject M4;
    public GameObject piranha;
    public GameObject igneous;
    public GameObject barrel;

    public Text piranha_text;
    public Text igneous_text;
    public Text barrel_text;

    private string[] piranha_n = new string[2] { "JURASSIC\nPIRANHA","PIRAÑA\nJURÁSICA" };
    private string[] igneous_n = new string[2] { "IGNEOUS\nROCK","ROCA\nÍGNEA" };
    private string[] barrel_n = new string[2] { "EXPLOSIVE\nBARREL","BARRIL\nEXPLOSIVO" };

    //REX PROPERTIES-----------------------------
    public Text[] rex_textos;
    /// <summary>
    /// The rex_textos slots are filled in this order: body, legs, tail and head labels in slots 0
    /// to 3, then their effects in slots 4 to 7.
    /// </summary>
    string[] body = new string[2] { "BODY","CUERPO" };
    string[] legs = new string[2] { "LEGS", "PIERNAS" };
    string[] tail = new string[2] { "TAIL", "COLA" };
    string[] head = new string[2] { "HEAD", "CABEZA" };
    string[] body_off = new string[2] { "LESS SPEED", "MENOR VELOCIDAD" };
    string[] legs_off = new string[2] { "NO JUMP", "IMPIDE SALTO" };
    string[] tail_off = new string[2] { "NO ATTACK", "IMPIDE ATAQUE" };
    string[] head_off = new string[2] { "KILL REX", "DESTRUYE REX" };
    //--------------------------------------------
    //text list ----------------------------------
    string[] altura_text = new string[2] { "HEIGHT","ALTURA" };
    string[] fuerza_text = new string[2] { "STRENGHT", "FUERZA" };
    string[] especial_text = new string[2] { "SPECIAL", "ESPECIAL" };
    //****************************************************
    public Text start;
    string[] start_text = new string[2] { "START", "COMENZAR" };
    //****************************************************
    public Text texto_mision;

    //new display

    public Text heat_warning;
    /// <summary>
    /// Long localized warning set once per Start together with the other labels.
    /// </summary>
    string[] heat_text = new string[2] { "WARNING: when a cell phone HEATS UP, its performance decreases and the VR experience gets worse. When that happens, let it cool down and restart the game", "AVISO: cuando un dispositivo alcanza cierta temperatura su RENDIMIENTO se reduce y la experiencia de REALIDAD VIRTUAL empeora. Si esto ocurre, deja que se enfrie y reinicia el juego" };


    /// <summary>
    /// Writes every static label from its table, using the current LANGUAGE. Start calls it before
    /// any Set method, so the per-dinosaur and per-weapon texts can overwrite fields afterwards.
    /// rex_textos needs at least eight entries.
    /// </summary>
    private void Set_lang_texts()
    {
        heat_warning.text = heat_text[LANGUAGE];
        //fases---------
        fase1.text = fase1_title[LANGUAGE];
        fase2.text = fase2_title[LANGUAGE];
        fase3.text = fase3_title[LANGUAGE];
        fase4.text = fase4_title[LANGUAGE];
        fase5.text = fase5_title[LANGUAGE];

        
        //--------
        jugador.text = jugador_title[LANGUAGE];
        armas.text = armas_title[LANGUAGE];
        dinos.text = dinos_title[LANGUAGE];

        recarga.text = recarga_lang[LANGUAGE];
        dagno.text = dagno_lang[LANGUAGE];
        rango.text = rango_lang[LANGUAGE];

        piranha_text.text = piranha_n[LANGUAGE];
        igneous_text.text = igneous_n[LANGUAGE];
        barrel_text.text = barrel_n[LANGUAGE];


        rex_textos[0].text = body[LANGUAGE];
        rex_textos[1].text = legs[LANGUAGE];
        rex_textos[2].text = tail[LANGUAGE];
        rex_textos[3].text = head[LANGUAGE];
        rex_textos[4].text = body_off[LANGUAGE];
        rex_textos[5].text = legs_off[LANGUAGE];
        rex_textos[6].text = tail_off[LANGUAGE];
        rex_textos[7].text = head_off[LANGUAGE];


        altura.text = altura_text[LANGUAGE];
        fuerza.text = fuerza_text[LANGUAGE];
        especial.text = especial_text[LANGUAGE];

        // These two are plain GameObject fields, so the Text component is fetched before the label
        // can be set.
        Text cuerpobutton = texto_cuerpo.GetComponent<Text>();
        cuerpobutton.text = body[LANGUAGE];

        Text cabezabutton = texto_cabeza.GetComponent<Text>();
        cabezabutton.text = head[LANGUAGE];

        start.text = start_text[LANGUAGE];
    }
    /// <summary>
    /// Start has to run its steps in this order. It sets the language, hides every model and
    /// weapon, works out the unlock level, rebuilds the button rows, then calls the Set methods
    /// that begin the first blink transition.
    /// </summary>
    void Start()
    {

        // A forced language other than -1 is chosen here, and the next assignment then sets
        // LANGUAGE from PlayerPrefs in both cases.
        if (FINAL_GAME_MANAGER.Forzar_LANGUAGE == -1)
        {
            LANGUAGE = PlayerPrefs.GetInt("Language");
        }
        else
        {
            LANGUAGE = FINAL_GAME_MANAGER.Forzar_LANGUAGE;
        }
        LANGUAGE = PlayerPrefs.GetInt("Language");
        appear_target = GetComponent<AudioSource>();
        Set_lang_texts();

        Disable_dinos_start();
        Disable_weapons();
        // The saved level key is built from the current player number, for example "P2level" for
        // player 2. A missing key reads as 0, the first level.
        int max_level = PlayerPrefs.GetInt("P"+PlayerPrefs.GetInt("CurrentPlayer").ToString()+"level");

        // Outside VR mode the 3D player slot and its "level3d" key are used instead.
        if (!start_manager.VR_MODE)
        {
            max_level = PlayerPrefs.GetInt("P" + PlayerPrefs.GetInt("CurrentPlayer3d").ToString() + "level3d");
        }
        
        // At level 5, a campaign_started value of 2 resets the level to 0 and saves 0 back. Any
        // other value clamps the level to 4, so everything below sees values from 0 to 4.
        if (max_level ==5)
        {
            if (!start_manager.VR_MODE)
            {
                if (PlayerPrefs.GetInt("P" + PlayerPrefs.GetInt("CurrentPlayer3d").ToString() + "campaign_started3d") == 2)
                {
                    max_level = 0;
                    PlayerPrefs.SetInt("P" + PlayerPrefs.GetInt("CurrentPlayer3d").ToString() + "level3d",0);
                }
                else
                {
                    max_level = 4;
                }

            }
            else
            {
                if (PlayerPrefs.GetInt("P" + PlayerPrefs.GetInt("CurrentPlayer").ToString() + "campaign_started") == 2)
                {
                    max_level = 0;
                    PlayerPrefs.SetInt("P" + PlayerPrefs.GetInt("CurrentPlayer").ToString() + "level",0);
                }
                else
                {
                    max_level = 4;
                }
            }
            
        }

        // Weapon index for the button highlight, one less than the level above 1. Levels 0, 1, 2,
        // 3 and 4 give weapons 0, 1, 1, 2 and 3.
        weapon_active = max_level;

        if (weapon_active > 1)
        {
            weapon_active--;  
        }

        // For example, level 2 shows three weapon buttons. Level 4 would give 5, and the cap only
        // matters if a larger level gets past the clamp above.
        active_weapons_buttons = max_level + 1;
        if (active_weapons_buttons > 5)
        {
            active_weapons_buttons = 5;
        }
        // Shown here, then hidden again by Disable_weapons further down before the real selection
        // is made.
        WEAPONS[weapon_active].SetActive(true);

        // Dinosaur unlocked for each level: 0 compsognathus, 1 pterosaur (index 3), 2 spinosaurus,
        // 3 stegosaurus, 4 rex. Button counts below are 3, 4, 6, 7 and 8, so each row reaches one
        // past its dinosaur.
        if (max_level == 0) dino_active = 0;
        if (max_level == 1) dino_active = 3;//ptero
        if (max_level == 2) dino_active = 5;
        if (max_level == 3) dino_active = 6;
        if(max_level>=4) dino_active = 7;

        if (max_level == 1) active_dino_buttons = 4;
        if (max_level == 2) active_dino_buttons = 6;
        if (max_level == 3) active_dino_buttons = 7;
        if (max_level >= 4) active_dino_buttons = 8;


        // The bonus target buttons unlock one per level from level 2 to 4: piranha, then igneous
        // rock, then barrel.
        if (max_level > 1)
        {
            piranha.SetActive(true);
        }

        if (max_level > 2)
        {
            igneous.SetActive(true);
        }

        if (max_level > 3)
        {
            barrel.SetActive(true);
        }

        

        // First hide and disable every button, then show only the unlocked ones, then highlight
        // the current weapon. EnableActive_WEAPONS reads the decremented weapon_active here.
        DisableAllButtons();
        DisableWeaponsButtons();
        ActivateActiveButtons();
        EnableActive_WEAPONS();

        // The displayed weapon uses max_level directly, unlike the decremented index used just
        // above. At level 2, for example, button 1 was highlighted and this now selects SetMSBS at
        // index 2, which highlights button 2 instead.
        weapon_active = max_level;
        Disable_weapons();
       
        // The Set call also starts a weapon blink with previous and new index equal, and Update
        // finishes it half a second later by showing that weapon.
        if (weapon_active == 0)SetSPAS();
        if (weapon_active == 1)SetSPAS2();
        if (weapon_active == 2)SetMSBS();
        if (weapon_active == 3) SetMSBS2();
        if (weapon_active == 4)SetM4();


        // Exactly one of these matches, because dino_active was set from the 0 to 4 level mapping
        // above.
        if (dino_active == 0) SetCompsog();
        if (dino_active == 1) SetDilopho();
        if (dino_active == 2) SetRaptor();
        if (dino_active == 3) SetPtero();
        if (dino_active == 4) SetTrike();
        if (dino_active == 5) SetSpino();
        if (dino_active == 6) SetStego();
        if (dino_active == 7) SetRex();

        // Also done inside each Set method; repeated after all selection steps so the chosen
        // button ends up not clickable.
        BUTTONS_DINO[dino_active].interactable = false;
        ResetTextos();

    }
    /// <summary>
    /// Makes the first active_dino_buttons buttons clickable, then disables and marks the selected
    /// one. The Set methods call ClearSelectors first so only one marker stays visible.
    /// </summary>
    void EnableActiveButtons()
    {
        for (int i = 0; i < active_dino_buttons; i++)
        {
            BUTTONS_DINO[i].interactable = true;
        }

        BUTTONS_DINO[dino_active].interactable = false;

        BUTTONS_SEL[dino_active].gameObject.SetActive(true);
    }
    /// <summary>
    /// Clears every unlocked marker and re-enables every unlocked button, then disables and marks
    /// the selected weapon. weapon_active must be a valid index for both arrays.
    /// </summary>
    void EnableActive_WEAPONS()
    {
        for (int i = 0; i < active_weapons_buttons; i++)
        {
            BUTTONS_WEAPONS[i].interactable = true;
            WEAPONS_SEL[i].gameObject.SetActive(false);
        }

        BUTTONS_WEAPONS[weapon_active].interactable = false;

        WEAPONS_SEL[weapon_active].gameObject.SetActive(true);
    }
    /// <summary>
    /// Only shows the unlocked buttons. Whether they can be clicked is set separately by the Enable
    /// methods.
    /// </summary>
    void ActivateActiveButtons()
    {
        for (int i = 0; i < active_dino_buttons; i++)
        {
            BUTTONS_DINO[i].gameObject.SetActive(true);
            
        }
        //buttons weapons
        for (int i = 0; i < active_weapons_buttons; i++)
        {
            BUTTONS_WEAPONS[i].gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Runs in Start before the unlocked buttons are shown, so locked buttons stay hidden for the
    /// whole scene.
    /// </summary>
    void DisableAllButtons()
    {
        for (int i = 0; i < BUTTONS_DINO.Length; i++)
        {
            BUTTONS_DINO[i].interactable = false;
            BUTTONS_DINO[i].gameObject.SetActive(false);

            BUTTONS_SEL[i].gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Precondition: WEAPONS_SEL must be at least as long as BUTTONS_WEAPONS.
    /// </summary>
    void DisableWeaponsButtons()
    {
        for (int i = 0; i < BUTTONS_WEAPONS.Length; i++)
        {
            BUTTONS_WEAPONS[i].interactable = false;
            BUTTONS_WEAPONS[i].gameObject.SetActive(false);
            WEAPONS_SEL[i].gameObject.SetActive(false);
        }
    }
    void ClearSelectors()
    {
        for (int i = 0; i < BUTTONS_DINO.Length; i++)
        {
            BUTTONS_SEL[i].gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Must run after DINO_name.text holds the full name. It saves that text, blanks the label to
    /// the cursor, and arms the typewriter in Update.
    /// </summary>
    void DINO_name_reset()
    {
        DINO_name_lenght = DINO_name.text.Length;
        DINO_name_fx = DINO_name.text;
        DINO_name.text = "_";
        DINO_name_index = 0;
        DINO_name_counter = 0.1f;
    }
    /// <summary>
    /// Switches the panel back from the rex layout that SetRex shows.
    /// </summary>
    void EnableProperties()
    {
        altura.gameObject.SetActive(true);
        fuerza.gameObject.SetActive(true);
        especial.gameObject.SetActive(true);
        cuerpo.gameObject.SetActive(true);
        cabeza.gameObject.SetActive(true);

        texto_cuerpo_n.SetActive(true);
        texto_cabeza_n.SetActive(true);

        REX_properties.SetActive(false);
    }
    /// <summary>
    /// Each dinosaur Set method follows the same pattern. It records the old index, flags a change,
    /// moves the selection marker, hides all target parts except this dinosaur's body, and fills
    /// the stats. The model itself appears through the blink in Update.
    /// </summary>
    public void SetCompsog()
    {
        EnableProperties();
        // Saved before dino_active changes, so ChangeDinos can blink the outgoing model.
        dino_anterior = dino_active;
        change_dino = true;
        dino_active = 0;

        BABY_ptera.SetActive(false);

        ClearSelectors();
        EnableActiveButtons();
       
        // Already done inside EnableActiveButtons. Repeating it keeps the selected button
        // disabled.
        BUTTONS_DINO[dino_active].interactable = false;
        Disable_all_targets();
        COMPSOG_BODY.SetActive(true);
        
        texto_altura.text = "70 cm";
        texto_fuerza.text = "1X";
        texto_especial.text = "NO";
        DINO_name.text = "COMPSOGNATHUS";
        // Called last so the typewriter captures the name that was just written.
        DINO_name_reset();
    }
    public void SetDilopho()
    {
        EnableProperties();

        dino_anterior = dino_active;
        change_dino = true;
        dino_active = 1;

        BABY_ptera.SetActive(false);

        ClearSelectors();
        EnableActiveButtons();

        BUTTONS_DINO[dino_active].interactable = false;
        Disable_all_targets();
        DILOPHO_BODY.SetActive(true);
       
        texto_altura.text = "1,5 m";
        texto_fuerza.text = "2X";
        texto_especial.text = "POISON-SPITTING";
        DINO_name.text = "DILOPHOSAURUS";
        DINO_name_reset();
    }
    public void SetRaptor()
    {
        EnableProperties();

        dino_anterior = dino_active;
        change_dino = true;
        dino_active = 2;

        BABY_ptera.SetActive(false);

        ClearSelectors();
        EnableActiveButtons();

        BUTTONS_DINO[dino_active].interactable = false;
        Disable_all_targets();
        RAPTOR_BODY.SetActive(true);

        texto_altura.text = "2,3 m";
        texto_fuerza.text = "3X";
        texto_especial.text = "NO";
        texto_cabeza_damage.text = "-2X";
        DINO_name.text = "VELOCIRAPTOR";
        DINO_name_reset();
    }
    public void SetPtero()
    {
        EnableProperties();

        dino_anterior = dino_active;
        change_dino = true;
        dino_active = 3;

        BABY_ptera.SetActive(true);

        ClearSelectors();
        EnableActiveButtons();

        BUTTONS_DINO[dino_active].interactable = false;
        Disable_all_targets();
        PTERO_BODY.SetActive(true);

        texto_altura.text = "2,3 m";
        texto_fuerza.text = "3X";
        texto_especial.text = "BABY 1X";
        texto_cabeza_damage.text = "-2X";
        DINO_name.text = "PTEROSAURIO";
        DINO_name_reset();
    }
    public void SetTrike()
    {
        EnableProperties();

        dino_anterior = dino_active;
        change_dino = true;
        dino_active = 4;

        BABY_ptera.SetActive(false);

        ClearSelectors();
        EnableActiveButtons();

        BUTTONS_DINO[dino_active].interactable = false;
        Disable_all_targets();
        TRIKE_BODY.SetActive(true);
      
        texto_altura.text = "2,3 m";
        texto_fuerza.text = "3X";
        texto_especial.text = "ARMORED HEAD";
        texto_cabeza_damage.text = "-";
        DINO_name.text = "TRICERATOPS";
        DINO_name_reset();
    }
    public void SetSpino()
    {
        EnableProperties();

        dino_anterior = dino_active;
        change_dino = true;
        dino_active = 5;

        BABY_ptera.SetActive(false);

        // The spinosaurus, stegosaurus and rex show their model right away; ChangeDinos then
        // toggles it like any other.
        DINOS[dino_active].SetActive(true);
        LIGHT_DINOS[dino_active].SetActive(true);

        ClearSelectors();
        EnableActiveButtons();

        BUTTONS_DINO[dino_active].interactable = false;
        Disable_all_targets();
        SPINO_BODY.SetActive(true);

        texto_altura.text = "2,3 m";
        texto_fuerza.text = "3X";
        texto_especial.text = "NO";
        texto_cabeza_damage.text = "-2X";
        DINO_name.text = "SPINOSAURUS";
        DINO_name_reset();
    }
    public void SetStego()
    {
        EnableProperties();

        dino_anterior = dino_active;
        change_dino = true;
        dino_active = 6;

        BABY_ptera.SetActive(false);

        DINOS[dino_active].SetActive(true);
        LIGHT_DINOS[dino_active].SetActive(true);

        ClearSelectors();
        EnableActiveButtons();

        BUTTONS_DINO[dino_active].interactable = false;
        Disable_all_targets();
        STEGO_BODY.SetActive(true);

        texto_altura.text = "2,3 m";
        texto_fuerza.text = "8X";
        texto_especial.text = "TAIL SPIKES, ARMORED HEAD";
        texto_cabeza_damage.text = "-";
        DINO_name.text = "STEGOSAURUS";
        DINO_name_reset();
    }
    /// <summary>
    /// Swaps the stats labels for the REX_properties panel. No body or head target is enabled, and
    /// SetTargets has no case for index 7, so no target part cycles for the rex.
    /// </summary>
    public void SetRex()
    {
        altura.gameObject.SetActive(false);
        fuerza.gameObject.SetActive(false);
        especial.gameObject.SetActive(false);
        cuerpo.gameObject.SetActive(false);
        cabeza.gameObject.SetActive(false);

        texto_cuerpo_n.SetActive(false);
        texto_cabeza_n.SetActive(false);

        REX_properties.SetActive(true);

        dino_anterior = dino_active;
        change_dino = true;
        dino_active = 7;

        BABY_ptera.SetActive(false);

        DINOS[dino_active].SetActive(true);
        LIGHT_DINOS[dino_active].SetActive(true);

        ClearSelectors();
        EnableActiveButtons();

        BUTTONS_DINO[dino_active].interactable = false;
        Disable_all_targets();
        

        texto_altura.text = "3 m";
        texto_fuerza.text = "4 x 10X";
        texto_especial.text = "HIGH ENDURANCE";
        texto_cabeza_damage.text = "-";
        DINO_name.text = "TYRANNOSAURUS REX";
        DINO_name_reset();
    }
    /// <summary>
    /// Public and not called in this class. It clears the animator bool that Update sets during a
    /// change and plays the target sound.
    /// </summary>
    public void Disable_dinos()
    {
        properties.SetBool("properties_on", false);
        appear_target.Play();
    }
    /// <summary>
    /// Only the compsognathus, dilophosaurus and raptor parts are hidden here; the other target
    /// parts are handled by Disable_all_targets whenever a dinosaur is set.
    /// </summary>
    void Disable_dinos_start()
    {
        for (int i = 0; i < DINOS.Length; i++)
        {
            DINOS[i].SetActive(false);
            LIGHT_DINOS[i].SetActive(false);
        }

        COMPSOG_BODY.SetActive(false);
        DILOPHO_BODY.SetActive(false);
        RAPTOR_HEAD.SetActive(false);
        RAPTOR_BODY.SetActive(false);
    }
    void Disable_weapons()
    {
        for (int i = 0; i < WEAPONS.Length; i++)
        {
            WEAPONS[i].SetActive(false);
        }
    }
    /// <summary>
    /// Decides which target labels apply. The rex keeps its own panel. The compsognathus and
    /// dilophosaurus have no head target, so only the body labels show for them.
    /// </summary>
    public void ResetTextos()
    {
        if (dino_active == 7)
        {
            return;
        }
        if (dino_active == 0 || dino_active == 1)
        {

            texto_cuerpo.SetActive(true);
            texto_cuerpo_n.SetActive(true);

            texto_cabeza.SetActive(false);
            texto_cabeza_n.SetActive(false);
        }
        if (dino_active > 1)
        {
            texto_cuerpo.SetActive(true);
            texto_cuerpo_n.SetActive(true);

            texto_cabeza.SetActive(true);
            texto_cabeza_n.SetActive(true);
        }

    }
    //WEAPONS
    public void SetSPAS()
    {
        // The weapon Set methods mirror the dinosaur pattern: record the previous index, flag the
        // blink, move the button highlight, then write the localized stats from the tables
        // numbered to match this weapon.
        weapon_anterior = weapon_active;
        change_weapon = true;
        weapon_active = 0;

        EnableActive_WEAPONS();

        weapon_name.text = "SPAC-D2";
        weapon_charac.text = tipo_armas_lang1[LANGUAGE];
        
        weapon_charge_time.text = recarga1_n[LANGUAGE];
        weapon_stability.text = rango1_n[LANGUAGE];
        weapon_power.text = "1X";

    }
    public void SetSPAS2()
    {
        weapon_anterior = weapon_active;
        change_weapon = true;
        weapon_active = 1;

        EnableActive_WEAPONS();

        weapon_name.text = "SPAC-D2";
        weapon_charac.text = tipo_armas_lang2[LANGUAGE];
       
        weapon_charge_time.text = recarga2_n[LANGUAGE];
        weapon_stability.text = rango2_n[LANGUAGE];
        weapon_power.text = "1X";

    }


    /// <summary>
    /// Shares its name with SetMSBS2 and differs only in the rate of fire text, reload time and
    /// range.
    /// </summary>
    public void SetMSBS()
    {
        weapon_anterior = weapon_active;
        change_weapon = true;
        weapon_active = 2;

        EnableActive_WEAPONS();

        weapon_name.text = "MSBX PRO";
        weapon_power.text = "1X";
        weapon_charac.text = tipo_armas_lang3[LANGUAGE];   
        weapon_charge_time.text = recarga3_n[LANGUAGE];
        weapon_stability.text = rango3_n[LANGUAGE];
    }
    public void SetMSBS2()
    {
        weapon_anterior = weapon_active;
        change_weapon = true;
        weapon_active = 3;

        EnableActive_WEAPONS();

        weapon_name.text = "MSBX PRO";
        weapon_power.text = "1X";
       
        weapon_charac.text = tipo_armas_lang4[LANGUAGE];     
        weapon_charge_time.text = recarga4_n[LANGUAGE];
        weapon_stability.text = rango4_n[LANGUAGE];
    }

    /// <summary>
    /// The tables numbered 5 give this weapon a "-" reload time.
    /// </summary>
    public void SetM4()
    {
        weapon_anterior = weapon_active;
        change_weapon = true;
        weapon_active = 4;

        EnableActive_WEAPONS();

        weapon_name.text = "M4A2 MGUN";
        weapon_power.text = "1X";

        weapon_charac.text = tipo_armas_lang5[LANGUAGE];
        weapon_charge_time.text = recarga5_n[LANGUAGE];
        weapon_stability.text = rango5_n[LANGUAGE];
    }
    
        

    /// <summary>
    /// Called every 0.04 s during a change. It flips one model's visibility depending on the phase:
    /// the previous dinosaur before 0.25 s, the new one after. At exactly 0.25 neither branch runs.
    /// </summary>
    void ChangeDinos()
    {
        if (change_counter > 0.25)
        {
            if (change_dino_toggle)
            {
                DINOS[dino_active].SetActive(true);
                LIGHT_DINOS[dino_active].SetActive(true);
                change_dino_toggle = false;
            }
            else
            {
                DINOS[dino_active].SetActive(false);
                LIGHT_DINOS[dino_active].SetActive(false);
                change_dino_toggle = true;
            }
        }
        // Both models are indexed directly, so dino_anterior and dino_active must be valid indices
        // into DINOS and LIGHT_DINOS.
        if (change_counter < 0.25)
        {
            if (change_dino_toggle)
            {
                DINOS[dino_anterior].SetActive(true);
                LIGHT_DINOS[dino_anterior].SetActive(true);
                change_dino_toggle = false;
            }
            else
            {
                DINOS[dino_anterior].SetActive(false);
                LIGHT_DINOS[dino_anterior].SetActive(false);
                change_dino_toggle = true;
            }

        }

    }

    /// <summary>
    /// Same phase split as ChangeDinos, but timed by wchange_counter and with no light objects.
    /// </summary>
    void ChangeWeapons()
    {
        if (wchange_counter > 0.25)
        {
            if (change_weapon_toggle)
            {
                WEAPONS[weapon_active].SetActive(true);
                change_weapon_toggle = false;
            }
            else
            {
                WEAPONS[weapon_active].SetActive(false);
                change_weapon_toggle = true;
            }
        }
        if (wchange_counter < 0.25)
        {
            if (change_weapon_toggle)
            {
                WEAPONS[weapon_anterior].SetActive(true);
                change_weapon_toggle = false;
            }
            else
            {
                WEAPONS[weapon_anterior].SetActive(false);
                change_weapon_toggle = true;
            }

        }

    }

    
    // Update is called once per frame
    void Update()
    {

        

        // Typewriter effect. The counter restarts at 0.1 and fires above 0.16, so a new letter
        // appears roughly every 0.06 s. A three-letter name goes "_", "A_", "AB_", "ABC_", and
        // then "ABC" once the index reaches the length.
        if (DINO_name_counter > 0)
        {
            DINO_name_counter += Time.deltaTime;
            if (DINO_name_counter > 0.16f)
            {
                // Removes the trailing cursor before appending the next letter and a fresh cursor.
                DINO_name.text = DINO_name.text.Substring(0, DINO_name.text.Length - 1);
                DINO_name.text += DINO_name_fx[DINO_name_index];
                DINO_name.text += cursor;
                DINO_name_counter = 0.1f;
                DINO_name_index++;

                // Stops as soon as the last character is written. Setting the counter to 0 parks
                // the effect until DINO_name_reset arms it again.
                if (DINO_name_index + 1 > DINO_name_lenght)
                {
                    DINO_name_counter = 0;
                    DINO_name.text = DINO_name.text.Substring(0, DINO_name.text.Length - 1);
                }
            }
        }
        // Runs for about half a second after any dinosaur Set call.
        if (change_dino)
        {
            // Holds the target cycle at zero for the whole transition, so the body or head phase
            // restarts its timer after a change.
            counter = 0;
            change_blink_counter += Time.deltaTime;
            change_counter += Time.deltaTime;

            if(change_blink_counter>0.04)
            {
                ChangeDinos();
                change_blink_counter = 0f;         

            }
            // Opens the properties panel once, halfway through the blink.
            if (change_counter > 0.25 && counter_target_off)
            {
                counter_target_off = false;
                properties.SetBool("properties_on", true);
            }
            // Ends the change. It hides the old model and forces the toggle true so the final
            // ChangeDinos call, now in the "new" phase, leaves the new model visible. When old and
            // new are the same index, it is hidden and then shown again.
            if (change_counter > 0.5)
            {
                DINOS[dino_anterior].SetActive(false);
                LIGHT_DINOS[dino_anterior].SetActive(false);
                change_dino_toggle = true;
                ChangeDinos();
                change_counter = 0;
                change_dino = false;
                change_blink_counter = 0f;
                counter_target_off = true;
            }
        }

        // Runs independently of the dinosaur change, so both can run at the same time after Start.
        if (change_weapon)
        {
            change_blink_counter += Time.deltaTime;
            wchange_counter += Time.deltaTime;

            if (change_blink_counter > 0.04)
            {
                ChangeWeapons();
                change_blink_counter = 0f;

            }
           
            // Shows the new weapon explicitly and then once more through ChangeWeapons with the
            // toggle forced true, so the blink always ends with the selected weapon visible.
            if (wchange_counter > 0.5)
            {
                WEAPONS[weapon_anterior].SetActive(false);
                WEAPONS[weapon_active].SetActive(true);

                change_weapon_toggle = true;

                ChangeWeapons();

                wchange_counter = 0;
                change_weapon = false;
                change_blink_counter = 0f;
                counter_target_off = true;
            }
        }
        

        // Advances the body/head cycle timer every frame. During a dinosaur change it was zeroed
        // earlier in this frame, so it holds at one frame's worth of time.
        counter += Time.deltaTime;
        SetTargets();
       
    }
    /// <summary>
    /// Called by every dinosaur Set method before that dinosaur's body is enabled, so only one
    /// target part from the previous selection can stay visible.
    /// </summary>
    void Disable_all_targets()
    {
        COMPSOG_BODY.SetActive(false);
        DILOPHO_BODY.SetActive(false);

        RAPTOR_HEAD.SetActive(false);
        RAPTOR_BODY.SetActive(false);

        PTERO_HEAD.SetActive(false);
        PTERO_BODY.SetActive(false);

        TRIKE_HEAD.SetActive(false);
        TRIKE_BODY.SetActive(false);

        SPINO_HEAD.SetActive(false);
        SPINO_BODY.SetActive(false);

        STEGO_HEAD.SetActive(false);
        STEGO_BODY.SetActive(false);

    }
   
    /// <summary>
    /// Alternates which part of the selected dinosaur is the target. The body shows for the first 8
    /// s of counter, then the head until 16 s, then counter resets. The two dinosaurs without a
    /// head part just hide the body during that phase.
    /// </summary>
    void SetTargets()
    {
        if (dino_active == 0)
        {
            // The 16 s check comes before the 8 s check, so the reset to 0 happens first and the
            // body branch cannot fire in the same frame.
            if (counter > 16 && head_on  )
            {
                head_on = false;
                body_on = true;
                COMPSOG_BODY.SetActive(true);
                counter = 0;
            }
            if (counter > 8 && body_on)
            {
                body_on = false;
                head_on = true;
                COMPSOG_BODY.SetActive(false);
            }
        }

        if (dino_active == 1)
        {
            if (counter > 16 && head_on  )
            {
                head_on = false;
                body_on = true;
                DILOPHO_BODY.SetActive(true);
                counter = 0;
            }
            if (counter > 8 && body_on)
            {
                body_on = false;
                head_on = true;
                DILOPHO_BODY.SetActive(false);
            }
        }
        // For the dinosaurs with a head part, the head and body are always swapped together, so
        // one is visible at a time.
        if (dino_active == 2)
        {
            if (counter > 16 && head_on  )
            {
                head_on = false;
                body_on = true;
                RAPTOR_HEAD.SetActive(false);
                RAPTOR_BODY.SetActive(true);
                counter = 0;
            }
            if (counter > 8 && body_on)
            {
                body_on = false;
                head_on = true;
                RAPTOR_HEAD.SetActive(true);
                RAPTOR_BODY.SetActive(false);
            }
        }

        if (dino_active == 3)
        {
            if (counter > 16 && head_on)
            {
                head_on = false;
                body_on = true;
                PTERO_HEAD.SetActive(false);
                PTERO_BODY.SetActive(true);
                counter = 0;
            }
            if (counter > 8 && body_on)
            {
                body_on = false;
                head_on = true;
               
                PTERO_HEAD.SetActive(true);
                PTERO_BODY.SetActive(false);
            }
        }

        if (dino_active == 4)
        {
            if (counter > 16 && head_on)
            {
                head_on = false;
                body_on = true;
                TRIKE_HEAD.SetActive(false);
                TRIKE_BODY.SetActive(true);
                counter = 0;
            }
            if (counter > 8 && body_on)
            {
                body_on = false;
                head_on = true;
                TRIKE_HEAD.SetActive(true);
                TRIKE_BODY.SetActive(false);
            }
        }


        if (dino_active == 5)
        {
            if (counter > 16 && head_on)
            {
                head_on = false;
                body_on = true;
                SPINO_HEAD.SetActive(false);
                SPINO_BODY.SetActive(true);
                counter = 0;
            }

            if (counter > 8 && body_on)
            {
                body_on = false;
                head_on = true;
                SPINO_HEAD.SetActive(true);
                SPINO_BODY.SetActive(false);
            }
        }
        // The stegosaurus is the last case. Index 7 (rex) has no branch, so nothing cycles while
        // it is selected.
        if (dino_active == 6)
        {
            if (counter > 16 && head_on)
            {
                head_on = false;
                body_on = true;
                STEGO_HEAD.SetActive(false);
                STEGO_BODY.SetActive(true);
                counter = 0;
            }

            if (counter > 8 && body_on)
            {
                body_on = false;
                head_on = true;
                STEGO_HEAD.SetActive(true);
                STEGO_BODY.SetActive(false);
            }
        }
    }
}
