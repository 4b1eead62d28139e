/*
 * Fires a hold-to-fire automatic weapon and resolves each bullet with a raycast from the
 * crosshair. Update reads the configured inputs each frame, drives the m1 animator flags and the
 * looped burst audio, and calls shoot at a rate that turns random once the opening volley ends and
 * stops after one second of holding. shoot picks impact effects by the hit collider's name and
 * tag, handles exploding barrels, and on one call in seven freezes the hit root's animator and
 * hands off to been_hit. been_hit turns the collider name into SendMessage calls on the hit root
 * and stage_manager counters, and relies on hitObject and poton having just been set by shoot.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class weapon_anim : MonoBehaviour {

   /// <summary>
   /// Root transform of the last object the ray hit; shoot assigns it and derives poton from it
   /// before any been_hit call.
   /// </summary>
   public Transform pota;
   public GameObject poton;
   public List<Animator> hurted;
   public int ola = 1;

   public Animator dummycam;
   public Animator enemy;
   public List<GameObject> wave_list;
   public List<GameObject> wave_scenery;
   GameObject current_wave;
   public List<Animator> secu;
   public List<GameObject> enemies;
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
   public GameObject blood_impact;
   public GameObject blood_impact2;
   public GameObject blood_impact_rex;
   public GameObject blood_impact_rex2;
   public GameObject M1_impact;
   /// <summary>
   /// Counts shoot calls from 0 to 6; reaching 7 resets it to 0, so shots are counted and targets
   /// take damage only on one call in seven.
   /// </summary>
   int M1_impact_counter;
   GameObject instantiatedObj;
   ParticleSystem M1_impact_PS;
   ParticleSystem blood_impact_PS;
   public AudioClip m1_burst_01;
   public AudioClip m1_burst_02;
   public AudioClip m1_burst_final;

   public AudioClip msbs_burst_01;
   public AudioSource m1_burst1;
   /// <summary>
   /// Gap timer between bullets: shoot sets it to 0.05, and Update advances it and clears it back
   /// to 0 once it passes 0.05, which is when the next shot is allowed.
   /// </summary>
   float metra_counter;
   /// <summary>
   /// Static, so other scripts can read it: 1 on each frame the fire input is held and not blocked
   /// by the "down" flag, 0 on frames it is released.
   /// </summary>
   public static int has_shot_sbs = 0;
   private bool Trigger_press;
   float shot_counter;
   string fire_joy;
   /// <summary>
   /// Length in seconds of one held burst; shot_counter is reset to this on release and counts down
   /// while held.
   /// </summary>
   float rafaga = 2.0f;
   float sg_counter;
   public AudioClip headshot;
   public AudioClip rebote;

   public GameObject headshot_text;
   public GameObject doublekill_text;
   float msbs_single_shot_counter;
   bool not_pumping;
   bool not_holster;

   public GameObject M1_impact_metal1;
   public GameObject M1_impact_metal2;
   public GameObject M1_impact_metal_rebote;
   public GameObject M1_impact_metal_deep;

   public GameObject M1_impact_box1;
   public GameObject M1_impact_box2;
   public GameObject M1_impact_box_rebote;

   public GameObject M1_impact_rex1;
   public GameObject M1_impact_rex2;
   public GameObject M1_impact_rex_rebote;

   private AudioSource Ricochet;

   GameObject[] enemy_explo;
   /// <summary>
   /// Kills from the current barrel blast, cleared after the blast is scored.
   /// </summary>
   int muertes_explo;
   Vector3 ultimo_killed;
   GameObject ultimo_killed_go;
   KeyCode keycodeResult;
   GameObject[] rex_explo;

   /// <summary>
   /// Static flag raised when one barrel blast kills more than one enemy; nothing in this class
   /// lowers it.
   /// </summary>
   public static bool doublekill_BARREL = false;

   void Start()
   {
      M1_impact_PS = M1_impact.GetComponent<ParticleSystem>();
      blood_impact_PS = blood_impact.GetComponent<ParticleSystem>();
      // Enum.Parse throws if the stored preference is not a KeyCode name, so Start would stop
      // before fire_joy and the counters are set.
      String code = PlayerPrefs.GetString("KEY_fire");
      keycodeResult = (KeyCode)System.Enum.Parse(typeof(KeyCode),code);
      // Replaces the inspector reference with this object's own AudioSource, the same one Update
      // loops the burst on.
      m1_burst1 = GetComponent<AudioSource>();
      fire_joy = PlayerPrefs.GetString("GAMEPAD_fire");
      shot_counter = 0;
      rafaga = 2.0f;
      // Starting at the full burst length puts the first held frames inside the opening volley
      // window checked in Update.
      shot_counter = rafaga;
   }

   /// <summary>
   /// Hides every object in wave_scenery; an empty list does nothing.
   /// </summary>
   public void Set_scenery()
   {
      for(int i=0;i<wave_scenery.Count;i++)
      {
         wave_scenery[i].SetActive(false);
      }
   }
   void Update()
   {

      // Read before the input block sets autofire, so it reflects the previous frame: false on the
      // first held frame after a release, true afterwards.
      Trigger_press = m1.GetBool("autofire");
      shot_counter -= Time.deltaTime;
      sg_counter -= Time.deltaTime;

      // Fire counts as held if the Cardboard trigger, the on-screen fire control, the gamepad axis
      // past 0.1, or the configured key is down.
      if (Cardboard.SDK.Triggered || SimpleInputDroid.Instance.IsFireDown() || Input.GetAxis(fire_joy) > 0.1f|| Input.GetKey(keycodeResult) )
      {
         // While "down" is set the method returns before any reset, so the counters keep falling
         // and the burst state is left as it was.
         if(m1.GetBool("down"))
         {
            return;
         }
         m1.SetBool("jump",false);
         has_shot_sbs = 1;
         m1.SetBool("firem1",true);
         muzzle.SetActive(true);
         m1.SetBool("autofire",true);
         GetComponent<AudioSource>().loop = true;
         GetComponent<AudioSource>().clip = m1_burst_01;
         GetComponent<AudioSource>().volume = 0.6f;

         // After a second of holding (2.0 counting down below 1.0) the burst ends: the loop stops,
         // the closing clip plays once on the frame Trigger_press was still true, and firem1 is
         // cleared so no further shot passes the checks below until the input is released.
         if(shot_counter < 1.0f)
         {
            GetComponent<AudioSource>().loop = false;
            if(Trigger_press)
            {
               m1_burst1.PlayOneShot(m1_burst_final, 1f);
            }

            m1.SetBool("autofire",false);
            m1.SetBool("firem1",false);
            muzzle.SetActive(false);

         }

         // shoot sets this to 0.05; on the next held frame it is advanced past 0.05 and cleared
         // before the shot check, so that same frame may fire again.
         if(metra_counter > 0)
         {
            metra_counter+=Time.deltaTime;
         }
         if(metra_counter > 0.05f)
         {
            metra_counter = 0;
         }

         // For the first 0.05 s of a hold (shot_counter above 1.95) every allowed frame fires;
         // after that an allowed frame fires only when a roll of 0 to 99 lands above 45, which is
         // 54 chances in 100.
         if(metra_counter == 0 && shot_counter > 1.95 && m1.GetBool("firem1"))
         {
            shoot();
         }
         else if(metra_counter == 0 && UnityEngine.Random.Range(0,100) > 45 && m1.GetBool("firem1"))
         {
            shoot();
         }

         // Starts the looping burst clip only once the previous frame already had autofire set, so
         // the first held frame after a release stays silent.
         if(!GetComponent<AudioSource>().isPlaying && Trigger_press)
         {
            GetComponent<AudioSource>().Play();
         }
      }
      else
      {
         // Release resets the burst: shot_counter returns to rafaga, the firing flags are cleared
         // and the muzzle is hidden, so the next hold starts a fresh volley.
         has_shot_sbs = 0;
          m1.SetBool("fire_sg",false);
         m1.SetBool("autofire",true);
         m1.SetBool("firem1",false);
         m1.SetBool("fire_msbs",false);

         m1.SetBool("msbs_single",false);
         if(shot_counter < 2 ) { muzzle.SetActive(false); }
         m1.SetBool("autofire",false);
         shot_counter = rafaga;
         GetComponent<AudioSource>().loop = false;
         muzzle.SetActive(false);
      }
   }

   void been_hit()
   {
      // Each name check is a separate if, so the collider name alone picks the message; a name
      // outside this list sends nothing and adds no hit.
      if(hitObject.name == "TAIL")
      {
         poton.SendMessage("disable_target_tail");
         stage_manager.HITS_wave_n ++;
      }
      if(hitObject.name == "BODYFORTRESS")
      {
         poton.SendMessage("Continuar_animacion");
         poton.SendMessage("Continuar");
         stage_manager.HITS_wave_n ++;

      }

      if(hitObject.name == "BODYREX")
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
      // A head hit counts both as a hit and as a headshot.
      if(hitObject.name == "HEAD")
      {
         stage_manager.HITS_wave_n ++;
         stage_manager.HEADSHOTS_wave_n ++;
         poton.SendMessage("hit_head");
      }
      // The first child's Animator decides the death: mid-jump it switches to die_jump, otherwise
      // die_two goes to the root.
      if(hitObject.name == "COMP_BODY")
      {
         GameObject poton2 = poton.transform.GetChild(0).gameObject;
         Animator comp_anim = poton2.GetComponent<Animator>();
         if(comp_anim.GetBool("jump"))
         {
            comp_anim.SetBool("die_jump",true);
            comp_anim.SetBool("jump",false);
         }
         else
         {
            poton.SendMessage("die_two");
         }
         stage_manager.HITS_wave_n ++;
      }

   }
   void shoot()
   {
      // Arms the gap timer that Update advances before the next shot.
      metra_counter = 0.05f;
      M1_impact_counter++;
      // Worked count: calls 1 to 6 leave the counter at 1 to 6, the seventh wraps it to 0 and adds
      // one shot to the wave total; only that wrapped value lets the Target and Special_target
      // branches below run.
      if(M1_impact_counter > 6)
      {
         M1_impact_counter = 0;
         stage_manager.SHOTS_wave_n ++;
      }
      // The ray starts at the crosshair object and stops after 60 units; a miss does nothing
      // beyond the counters above.
      if(Physics.Raycast(hit_crosshair.transform.position, hit_crosshair.transform.forward, out hit,60))
      {
         hitObject = hit.collider.gameObject;
         // The root of the hit hierarchy is treated as the enemy; its Animator is read further
         // down.
         pota = hitObject.transform.root;
         // About one hit in ten on a Respawn-tagged object plays that object's AudioSource.
         if(UnityEngine.Random.Range(0,100) < 10 && hitObject.tag == ("Respawn"))
         {
            Ricochet = hitObject.GetComponent<AudioSource>();
            Ricochet.Play();
         }
         // A barrel hit starts its parent's Explode animation, then each Respawn-tagged object
         // within 10 units and 5 units of height is frozen (animator speed 0), sent die_two and
         // counted; Enemy-tagged objects within 17 units and 3 of height only get the static
         // REX_PLOSION flag and a health_bar_on message.
         if(hitObject.name == "barrel")
         {
            GameObject barrel_obj = hitObject.transform.parent.gameObject;
            Animator barrel_anim = barrel_obj.GetComponent<Animator>();
            barrel_anim.enabled = true;
            barrel_anim.SetBool("Explode",true);
            enemy_explo = GameObject.FindGameObjectsWithTag("Respawn");
            rex_explo = GameObject.FindGameObjectsWithTag("Enemy");
            foreach (GameObject enem in enemy_explo) {

               float distance = Vector3.Distance (hitObject.transform.position, enem.transform.position);
               float dist_y = Mathf.Abs(hitObject.transform.position.y - enem.transform.position.y);
               if(distance < 10.0f && dist_y < 5.0f )
               {
                  ultimo_killed = enem.transform.position;
                  Animator anim_temporal = enem.GetComponent<Animator>();
                  anim_temporal.speed = 0;
                  enem.SendMessage("die_two");
                  muertes_explo ++;
               }
            }

         foreach (GameObject rex in rex_explo) {

            float distance_rex = Vector3.Distance (hitObject.transform.position, rex.transform.position);
            float dist_y_rex = Mathf.Abs(hitObject.transform.position.y - rex.transform.position.y);
            if(distance_rex < 17.0f && dist_y_rex < 3.0f )
            {
               rex_glow.REX_PLOSION = true;
               rex.SendMessage("health_bar_on");
            }
         }

         // Two or more kills show the double-kill text 2 units above the last enemy killed, for 2
         // seconds.
         if(muertes_explo > 1){
            doublekill_BARREL = true;
            instantiatedObj = Instantiate(doublekill_text, ultimo_killed + new Vector3(0.0f,2.0f,0.0f), Quaternion.identity);
            instantiatedObj.SetActive(true);
            Destroy(instantiatedObj, 2.0f);
         }
         // This counter rises on every barrel hit whatever the kill count; the kills themselves
         // are added to hits, and the barrel's collider object is deactivated after the blast is
         // scored.
         stage_manager.DOUBLEKILL_wave_n ++;
         stage_manager.HITS_wave_n += muertes_explo;
         muertes_explo = 0;
         hitObject.SetActive(false);
         }
         // This 8 in 100 check is separate from the chain below, and container_deep also falls
         // into that chain's final else.
         if(hitObject.name == "container_deep" && UnityEngine.Random.Range(0,100) < 8)
         {
            instantiatedObj = Instantiate(M1_impact_metal_deep, hit.point, Quaternion.FromToRotation(
               Vector3.forward, hit.normal));
            instantiatedObj.SetActive(true);
            Destroy(instantiatedObj, 0.3f);
         }
         // A container hit spawns an effect 35 times in 100; inside, each else-if draws a new
         // number, so metal1 needs a roll above 40, metal2 a second roll below 40, and the
         // ricochet variant takes the rest, each facing along the surface normal.
         if(hitObject.name == "container" && UnityEngine.Random.Range(0,100) < 35)
         {
            if(UnityEngine.Random.Range(0,100) > 40)
            {
               instantiatedObj = Instantiate(M1_impact_metal1, hit.point, Quaternion.FromToRotation(
                  Vector3.forward, hit.normal));
               instantiatedObj.SetActive(true);
               Destroy(instantiatedObj, 0.3f);
            }
            else if(UnityEngine.Random.Range(0,100) < 40)
            {
               instantiatedObj = Instantiate(M1_impact_metal2, hit.point, Quaternion.FromToRotation(
                  Vector3.forward, hit.normal));
               instantiatedObj.SetActive(true);
               Destroy(instantiatedObj, 0.3f);
            }
            else
            {
               instantiatedObj = Instantiate(M1_impact_metal_rebote, hit.point, Quaternion.FromToRotation(
                  Vector3.forward, hit.normal));
               instantiatedObj.SetActive(true);
               Destroy(instantiatedObj, 0.5f);
            }
         }
         else if(hitObject.name == "rex_repel")
         {
            if(UnityEngine.Random.Range(0,100) > 90)
            {
               instantiatedObj = Instantiate(M1_impact_rex1, hit.point, Quaternion.FromToRotation(
                  Vector3.forward, hit.normal));
               instantiatedObj.SetActive(true);
               Destroy(instantiatedObj, 0.3f);
            }
            else if(UnityEngine.Random.Range(0,100) < 10)
            {
               instantiatedObj = Instantiate(M1_impact_rex2, hit.point, Quaternion.FromToRotation(
                  Vector3.forward, hit.normal));
               instantiatedObj.SetActive(true);
               Destroy(instantiatedObj, 0.3f);
            }
            else if(UnityEngine.Random.Range(0,100) > 80)
            {
               instantiatedObj = Instantiate(M1_impact_rex_rebote, hit.point, Quaternion.FromToRotation(
                  Vector3.forward, hit.normal));
               instantiatedObj.SetActive(true);
               Destroy(instantiatedObj, 0.5f);
            }
         }

         else
         {
            // Any other surface, including box_audio and container_deep, gets the generic impact
            // one time in five, turned to face up rather than along the normal and kept for its
            // particle duration.
            if(UnityEngine.Random.Range(0,100) < 20)
            {
               instantiatedObj = Instantiate(M1_impact, hit.point, Quaternion.FromToRotation(
                  Vector3.forward, Vector3.up));
               instantiatedObj.SetActive(true);
               Destroy(instantiatedObj, M1_impact_PS.main.duration);
            }
         }

         // box_audio adds its own effect 25 times in 100 on top of the generic one, picked by
         // fresh rolls as with containers.
         if(hitObject.name == "box_audio" && UnityEngine.Random.Range(0,100) < 25)
         {
            if(UnityEngine.Random.Range(0,100) > 65)
            {
               instantiatedObj = Instantiate(M1_impact_box1, hit.point, Quaternion.FromToRotation(
                  Vector3.forward, hit.normal));
               instantiatedObj.SetActive(true);
               Destroy(instantiatedObj, 0.7f);
            }
            else if(UnityEngine.Random.Range(0,100) < 60)
            {
               instantiatedObj = Instantiate(M1_impact_box2, hit.point, Quaternion.FromToRotation(
                  Vector3.forward, hit.normal));
               instantiatedObj.SetActive(true);
               Destroy(instantiatedObj, 0.9f);
            }
            else
            {
               instantiatedObj = Instantiate(M1_impact_box_rebote, hit.point, Quaternion.FromToRotation(
               Vector3.forward, hit.normal));
               instantiatedObj.SetActive(true);
               Destroy(instantiatedObj, 1.0f);
            }
         }


         /////////////////////////
         // Dispara al target
         poton = pota.gameObject;
         // An Animator with speed 0 marks a root already frozen by an earlier hit or blast, so
         // later rays at it stop here with no blood or hit count.
         Animator anim = poton.GetComponent<Animator>();
         if(anim != null && anim.speed == 0)
         {
            return;
         }
         // Target hits spawn one of two blood effects at a fixed rotation, freeze the root's
         // animator, show headshot text for HEAD and pass the hit to been_hit, the last two only
         // when the animator is enabled.
         if (anim != null && hitObject.tag == "Target" && M1_impact_counter == 0)
         {

            if(UnityEngine.Random.Range(0,100) > 50)
            {
               instantiatedObj = Instantiate(blood_impact, hit.point, Quaternion.Euler(new Vector3(270f, 90f, 0f)));
            }
            else
            {
               instantiatedObj = Instantiate(blood_impact2, hit.point, Quaternion.Euler(new Vector3(270f, 90f, 0f)));
            }
            instantiatedObj.SetActive(true);
            Destroy(instantiatedObj, blood_impact_PS.main.duration);

            anim.speed = 0;
            if(anim.enabled && hitObject.name == "HEAD")
            {
               instantiatedObj = Instantiate(headshot_text,
               hitObject.transform.position + (new Vector3(0.0f,2.0f,0.0f)),
               Quaternion.identity);
               instantiatedObj.SetActive(true);
               Destroy(instantiatedObj, 2.0f);
            }
            if(anim.enabled)
            {
               been_hit();
            }
         }
         /////////////////////
         if (anim != null && hitObject.tag == "Special_target" && M1_impact_counter == 0)
         {
            if(UnityEngine.Random.Range(0,100) > 50)
            {
               instantiatedObj = Instantiate(blood_impact_rex, hit.point, Quaternion.Euler(new Vector3(270f, 90f, 0f)));
            }
            else
            {
               instantiatedObj = Instantiate(blood_impact_rex2, hit.point, Quaternion.Euler(new Vector3(270f, 90f, 0f)));
            }
            instantiatedObj.SetActive(true);
            // The rex blood is destroyed after the duration of blood_impact's particle system,
            // read once in Start.
            Destroy(instantiatedObj, blood_impact_PS.main.duration);
            anim.speed = 0;
            if(anim.enabled && hitObject.name == "HEAD")
            {
               instantiatedObj = Instantiate(headshot_text,
               hitObject.transform.position + (new Vector3(0.0f,2.0f,0.0f)),
               Quaternion.identity);
               instantiatedObj.SetActive(true);
               Destroy(instantiatedObj, 2.0f);
            }

            if(anim.enabled)
            {
               been_hit();
            }
         }

      }
   }
}
