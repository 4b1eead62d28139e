/*
 * Animation events that flare a frill with its sound and, during a frill attack, spawn short-lived
 * copies of prefilled spit and particle template objects on both sides. The copies are enabled,
 * timed for destruction and leave the templates untouched for reuse, except that the particle
 * templates are re-aimed on each spit. Start must run before any event fires, because it caches
 * the spit parent, frill audio and particle system.
 */
using UnityEngine;

public class events_DILOPHO_compog : MonoBehaviour
{
    public Animator frill;
    public Animator dilopho;
    public GameObject spit;
    public GameObject spit2;
    public GameObject blood_corner;
    public AudioClip spit_clip;
    public Animator spit_anim;
    public GameObject spit_particles;
    public GameObject spit_particles_right;
    private GameObject instantiatedObj;
    private GameObject instantiatespit;
    private GameObject instantiatespit2;
    ParticleSystem spitPS;

    private Transform spit_padre;
    AudioSource frill_audio;
    public Transform apunta_spit_left;
    public Transform apunta_spit_right;
    public float spit_offset_x;
    public float spit_offset_y = 0.1f;

    // Start is called before the first frame update
    void Start()
    {
        spitPS = spit_particles.GetComponent<ParticleSystem>();
        spit_padre = spit.transform.parent;
        frill_audio = frill.gameObject.GetComponent<AudioSource>();
    }

    void frillear_on()
    {
        frill_audio.Play();
        frill.SetBool("frillear", true);
    }

    void frillear_off()
    {
        frill.SetBool("frillear", false);
    }

    void Spit()
    {
        // Spits only while the dilopho animator's attack_frill flag is true, so the event does
        // nothing outside that state.
        if (dilopho.GetBool("attack_frill"))
        {
            instantiatespit = Instantiate(spit, spit.transform.position, spit.transform.rotation);
            instantiatespit.SetActive(true);
            // Reparenting after the spawn keeps the clone's world position, so the local offset
            // below is applied in the parent's space.
            instantiatespit.transform.parent = spit_padre;

            if (!start_manager.VR_MODE)
            {
                // Outside VR, the clone is shifted -0.18 on local x and scaled uniformly from its
                // x scale, e.g. an x scale of 2 becomes (3, 3, 3).
                float x_escala = instantiatespit.transform.localScale.x;

                //cambiar posicion
                instantiatespit.transform.localPosition += new Vector3(-0.18f, 0f,0f);

                //cambiar escala
                instantiatespit.transform.localScale = new Vector3(x_escala*1.5f, x_escala * 1.5f , x_escala*1.5f);
            }
            Destroy(instantiatespit, 2f);

            instantiatespit2 = Instantiate(spit2, spit2.transform.position, spit2.transform.rotation);
            instantiatespit2.SetActive(true);
            instantiatespit2.transform.parent = spit_padre;
            Destroy(instantiatespit2, 2f);

            // Rotates the template itself before cloning so the copy inherits the aim at the left
            // target plus the offsets.
            spit_particles.transform.LookAt(apunta_spit_left.transform.position + new Vector3(spit_offset_x, spit_offset_y, 0), Vector3.up);
            instantiatedObj = Instantiate(spit_particles, spit_particles.transform.position, spit_particles.transform.rotation);
            instantiatedObj.SetActive(true);
            Destroy(instantiatedObj, 1f);

            spit_particles_right.transform.LookAt(apunta_spit_right.transform.position + new Vector3(spit_offset_x, spit_offset_y, 0), Vector3.up);
            instantiatedObj = Instantiate(spit_particles_right, spit_particles_right.transform.position, spit_particles_right.transform.rotation);
            instantiatedObj.SetActive(true);
            Destroy(instantiatedObj, 1f);

            blood_corner.SetActive(true);
            // Sets the shared hit flag read elsewhere and shows the blood overlay.
            blood_corner_on.player_been_hit = true;
        }

    }

    void SpitMenu()
    {
        if (dilopho.GetBool("attack_frill"))
        {
            instantiatedObj = Instantiate(spit_particles, spit_particles.transform.position, Quaternion.identity);
            instantiatedObj.SetActive(true);
            // Lifetime is the template particle system's main duration, not the fixed one second
            // used in Spit.
            Destroy(instantiatedObj, spitPS.main.duration);
        }

    }


}
