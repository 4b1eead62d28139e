/*
 * Fires a single-shot weapon: each press sends one raycast from the crosshair, then the next shot
 * waits until the input is released and recharge_time has run down. Update gates firing through
 * the m1 animator's autofire flag and sg_counter, starts the pump sound and muzzle timers, and
 * calls shoot; rechargeSG runs first each frame to show and hide the flash and smoke from those
 * timers. shoot places impact effects by tag, freezes the hit root's animator on Target hits and
 * calls been_hit, which maps the collider name to SendMessage calls and stage_manager counters.
 */
using UnityEngine;
using UnityEngine.UI;

public class Weapon_anim_SG : MonoBehaviour {

   private Transform pota;
   private GameObject poton;

   public Animator dummycam;
   GameObject current_wave;
   public static bool shot = false;
   public AudioSource sg_shot_pump;
   private RaycastHit hit;
   public GameObject hit_crosshair;
   private GameObject hitObject;
   public GameObject target;
   public Animator m1;
   public GameObject muzzle;
   public GameObject muzzle2;
   public GameObject muzzle_smoke;
   public GameObject muzzle_impact;

   public GameObject jeep_impact;
   public GameObject stone_impact;
   public GameObject blood_impact;
   public GameObject blood_impact_dilo;
   GameObject instantiatedObj;
   ParticleSystem SG_impact_PS;
   ParticleSystem blood_impact_PS;
   /// <summary>
   /// Smoke timer: 0 means off, a shot sets it to 0.1, and rechargeSG advances it until it passes
   /// 1.0 and wraps to 0.
   /// </summary>
   float sg_muzz_counter;
   /// <summary>
   /// Flash timer on the same scheme as sg_muzz_counter, wrapping after 0.3.
   /// </summary>
   float sg_muzz_fogo_counter;
   public int gun_type;
   /// <summary>
   /// Seconds loaded into sg_counter per shot; firing waits for it to fall below 0.1, so the
   /// default 1.1 gives at least 1.0 s between shots.
   /// </summary>
   public float recharge_time = 1.1f;
   public static int has_shot_sbs = 0;
   private bool Trigger_press;
   float shot_counter;
   string fire_joy;
   float rafaga = 2.0f;
   float sg_counter;
   public AudioClip headshot;
   public AudioClip rebote;

   public GameObject headshot_text;
   private Animator animator_target;
   private AudioSource Ricochet;
   KeyCode keycodeResult;

   /// <summary>
   /// Set only for a DILO_BODY2 hit to pick the matching blood, and cleared both after use and at
   /// the start of been_hit.
   /// </summary>
   bool dilopho_hit;

   // Use this for initialization
   void Start () {
      SG_impact_PS = muzzle_impact.GetComponent<ParticleSystem>();
      fire_joy = PlayerPrefs.GetString("GAMEPAD_fire");
      // Starting at 0 keeps shot_counter below 1.3, so the first press only sets autofire; the
      // first shot needs one release, which resets shot_counter to rafaga and clears autofire.
      shot_counter = 0;
      string code = PlayerPrefs.GetString("KEY_fire");
      // Throws if the stored preference is not a KeyCode name.
      keycodeResult = (KeyCode)System.Enum.Parse(typeof(KeyCode),code);
   }

   void Update () {

      // Runs before the input check, so a shot fired this frame shows its flash from the next
      // frame.
      rechargeSG();
      shot_counter -= Time.deltaTime;
      sg_counter -= Time.deltaTime;
       // The mouse button and gamepad axis count while held, but the configured key only on the
       // frame it goes down.
       if (Cardboard.SDK.Triggered || Input.GetButton ("Mouse 0") || Input.GetAxis(fire_joy) > 0.1f|| Input.GetKeyDown(keycodeResult))
       {
          if(m1.GetBool("down"))
          {
             return;
          }
          has_shot_sbs = 1;
          Trigger_press = m1.GetBool("autofire");
          // Once 0.7 s of a hold have passed (2.0 counting below 1.3), the fire pose and muzzle
          // are cleared and autofire is set, which keeps the block below from firing until
          // release.
          if(shot_counter < 1.3f)
          {
             m1.SetBool("autofire",true);
             Trigger_press = m1.GetBool("autofire");
             m1.SetBool("fire_sg",false);
             muzzle.SetActive(false);
             has_shot_sbs = 0;

          }
          // A shot needs autofire cleared by the last release and the recharge nearly done; it
          // then sets autofire itself, so one press gives one shot however long it is held.
          if(!Trigger_press && sg_counter < 0.1f)
          {
             if(Cardboard.SDK.Triggered || Input.GetButton ("Mouse 0") || Input.GetAxis(fire_joy) > 0.1f|| Input.GetKeyDown(keycodeResult))
             {
                sg_counter = recharge_time;
                m1.SetBool("fire_sg",true);
                m1.SetBool("autofire",true);
                stage_manager.SHOTS_wave_n ++;
                sg_shot_pump.Play();
                // The timers restart only when idle, so a shot while the flash or smoke is still
                // showing does not lengthen it.
                if(sg_muzz_counter == 0) { sg_muzz_counter = 0.1f; }
                if(sg_muzz_fogo_counter == 0) { sg_muzz_fogo_counter = 0.1f; }
                shoot();
                has_shot_sbs = 0;
             }
          }
       }
       else
       {
          has_shot_sbs = 0;
          m1.SetBool("fire_sg",false);
          m1.SetBool("firem1",false);
          if(shot_counter < 2 ) { muzzle.SetActive(false); }
          m1.SetBool("autofire",false);
          shot_counter = rafaga;
       }

   }

   void fire(){

      // Plays the named legacy Animation clip on target at a tenth of normal speed.
      target.GetComponent<Animation>()["fire"].speed = 0.1f;
      target.GetComponent<Animation>().Play("fire");

   }

   void run(){

      // Plays the running clip on target at 0.4 speed.
      target.GetComponent<Animation>()["running"].speed = 0.4f;
      target.GetComponent<Animation>().Play("running");

   }

   void rechargeSG(){

      // Each timer is checked for 0, wrap and advance in that order, so after a wrap the effect
      // stays visible for that frame and goes off on the next.
      if(sg_muzz_counter == 0){
         muzzle_smoke.SetActive(false);
         muzzle2.SetActive(false);
      }

      if(sg_muzz_counter > 1.0f){
         sg_muzz_counter = 0;
      }

      if(sg_muzz_counter > 0){
         sg_muzz_counter += Time.deltaTime;
         muzzle_smoke.SetActive(true);
         muzzle2.SetActive(true);
      }

      if(sg_muzz_fogo_counter == 0){
         muzzle.SetActive(false);
      }

      if(sg_muzz_fogo_counter > 0.3f){
         sg_muzz_fogo_counter = 0;
      }

      if(sg_muzz_fogo_counter > 0){
         sg_muzz_fogo_counter += Time.deltaTime;
         muzzle.SetActive(true);
      }

   }

   /// <summary>
   /// Separate name checks pick the message sent to the hit root; HEAD_TRIKE has no branch, so a
   /// trike head adds no hit here.
   /// </summary>
   void been_hit(){
      dilopho_hit = false;
      if(hitObject.name == "TAIL")
      {
         poton.SendMessage("Continuar_animacion");
         poton.SendMessage("disable_target_tail");
         poton.SendMessage("slow_tail_off");
         stage_manager.HITS_wave_n ++;
      }
      if(hitObject.name == "BODYFORTRESS")
      {
         poton.SendMessage("Continuar_animacion");
         poton.SendMessage("Continuar");
         stage_manager.HITS_wave_n ++;
      }
      if(hitObject.name == "BODY")
      {
         poton.SendMessage("hit");
         stage_manager.HITS_wave_n ++;
      }
      if(hitObject.name == "DILO_BODY2")
      {
         poton.SendMessage("Continuar_animacion");
         poton.SendMessage("Continuar");
         stage_manager.HITS_wave_n ++;
      }
      if(hitObject.name == "BABY_BODY")
      {
         poton.SendMessage("die_two");
         stage_manager.HITS_wave_n ++;
      }
      if(hitObject.name == "COMP_BODY")
      {
         poton.SendMessage("die_two");
         stage_manager.HITS_wave_n ++;
      }
      if(hitObject.name == "HEAD")
      {
         stage_manager.HITS_wave_n ++;
         stage_manager.HEADSHOTS_wave_n ++;
         poton.SendMessage("hit_head");
      }
      // Raptor heads count as headshots but get a different pair of messages than HEAD.
      if(hitObject.name == "HEAD_RAPTOR")
      {
         stage_manager.HITS_wave_n ++;
         stage_manager.HEADSHOTS_wave_n ++;
         poton.SendMessage("Continuar_animacion");
         poton.SendMessage("Continuar_hit_head2");
      }

   }

   void shoot()
   {
      // No distance limit is given, so the ray reaches any collider ahead of the crosshair.
      if(Physics.Raycast(hit_crosshair.transform.position, hit_crosshair.transform.forward, out hit))
      {
         hitObject = hit.collider.gameObject;
         pota = hitObject.transform.root;
         // Every Respawn-tagged hit plays that object's AudioSource.
         if(hitObject.tag == ("Respawn"))
         {
            Ricochet = hitObject.GetComponent<AudioSource>();
            Ricochet.Play();
         }

         // The source muzzle_impact object is moved to the hit point and a copy is spawned there,
         // tilted between up and the surface normal, for its particle duration.
         muzzle_impact.transform.position = hit.point;
         instantiatedObj = Instantiate(muzzle_impact, hit.point, Quaternion.FromToRotation(
            Vector3.forward, Vector3.up + (hit.normal/1)));
         instantiatedObj.SetActive(true);
         Destroy(instantiatedObj, SG_impact_PS.main.duration);

         poton = pota.gameObject;
         animator_target = poton.GetComponent<Animator>();
         // The general impact above is spawned even when a frozen root makes the method stop here,
         // before the jeep, stone and blood effects.
         if(animator_target != null && animator_target.speed == 0)
         {
            return;
         }

         if(hitObject.tag == ("jeep"))
         {
            instantiatedObj = Instantiate(jeep_impact, hit.point, Quaternion.FromToRotation(
               Vector3.forward, Vector3.up + (hit.normal/1)));
            instantiatedObj.SetActive(true);
            Destroy(instantiatedObj, 0.7f);
         }
         if(hitObject.tag == ("skull"))
         {
            instantiatedObj = Instantiate(stone_impact, hit.point, Quaternion.FromToRotation(
               Vector3.forward, Vector3.up + (hit.normal/1)));
            instantiatedObj.SetActive(true);
            Destroy(instantiatedObj, 0.5f);
         }

         if (animator_target != null && hitObject.tag == "Target")
         {
            // Freezing the root's animator also makes later rays at it stop at the speed check
            // above.
            animator_target.speed = 0;
            if(animator_target.enabled && hitObject.name == "DILO_BODY2")
            {
               dilopho_hit = true;
            }
            if(dilopho_hit)
            {
               instantiatedObj = Instantiate(blood_impact_dilo, hit.point, Quaternion.FromToRotation(
                  Vector3.forward, Vector3.up));
               instantiatedObj.SetActive(true);
               Destroy(instantiatedObj, 1.5f);
               dilopho_hit = false;
            }
            else
            {

               instantiatedObj = Instantiate(blood_impact, hit.point, Quaternion.FromToRotation(
                  Vector3.forward, Vector3.up));
               instantiatedObj.SetActive(true);
               Destroy(instantiatedObj, 1.5f);
            }
            if(animator_target.enabled && hitObject.name == "HEAD")
            {
               instantiatedObj = Instantiate(headshot_text,
               hitObject.transform.position + (new Vector3(0.0f,2.0f,0.0f)),
               Quaternion.identity);
               instantiatedObj.SetActive(true);
               Destroy(instantiatedObj, 2.0f);
            }
            if(animator_target.enabled && hitObject.name == "HEAD_RAPTOR")
            {
               instantiatedObj = Instantiate(headshot_text,
               hitObject.transform.position + (new Vector3(0.0f,2.0f,0.0f)),
               Quaternion.identity);
               instantiatedObj.SetActive(true);
               Destroy(instantiatedObj, 2.0f);
            }
            // A trike head restores the animator speed straight away and plays the rebote clip on
            // this object's AudioSource instead of staying frozen.
            if(animator_target.enabled && hitObject.name == "HEAD_TRIKE")
            {
               animator_target.speed = 1;
               GetComponent<AudioSource>().clip = rebote;
               GetComponent<AudioSource>().volume = 1;
               GetComponent<AudioSource>().Play();
            }
            if(animator_target.enabled)
            {
               been_hit();
            }
         }

      }
   }
}
