/*
 * Messages sent by the weapons, the aim markers and rex_glow to the root of a creature: each hit
 * flag is raised alone, as events_piranha does; hits the creature survives take energy, and the
 * boss ("Enemy") that runs out of it dies and moves the boss fight on.
 */
using UnityEngine;

public class events_dino : MonoBehaviour
{

    public Animator dino;
    public int energy;
    public GameObject health_bar;
    public GameObject target_tail;

    void hit()
    {
        dino.SetBool("hit", true);
        dino.SetBool("die", false);
        dino.SetBool("die_two", false);
        dino.SetBool("hit_head", false);
        dino.SetBool("hit_fall", false);
    }

    void die()
    {
        dino.SetBool("die", true);
        dino.SetBool("hit", false);
        dino.SetBool("die_two", false);
        dino.SetBool("hit_head", false);
        dino.SetBool("hit_fall", false);
    }

    void die_two()
    {
        dino.SetBool("die_two", true);
        dino.SetBool("hit", false);
        dino.SetBool("die", false);
        dino.SetBool("hit_head", false);
        dino.SetBool("hit_fall", false);
    }

    void hit_head()
    {
        dino.SetBool("hit_head", true);
        dino.SetBool("hit", false);
        dino.SetBool("die", false);
        dino.SetBool("die_two", false);
        dino.SetBool("hit_fall", false);
    }

    void hit_fall()
    {
        dino.SetBool("hit_fall", true);
        dino.SetBool("hit", false);
        dino.SetBool("die", false);
        dino.SetBool("die_two", false);
        dino.SetBool("hit_head", false);
    }

    void Continuar_animacion()
    {
        dino.speed = 1;
    }

    void Continuar()
    {
        if (gameObject.tag == "Enemy")
            rex_glow.REX_GLOW = true;
        energia();
    }

    void Continuar_hit_head2()
    {
        energia();
    }

    // One point off per hit; the last one kills the creature, and a boss's death moves the fight on.
    void energia()
    {
        if (energy <= 0)
            return;

        energy--;

        if (energy == 0)
        {
            die();
            if (gameObject.tag == "Enemy")
                REX_Fighting_Manager.rexdie = true;
        }
    }

    void health_bar_on()
    {
        health_bar.SetActive(true);
    }

    void disable_target_tail()
    {
        target_tail.SetActive(false);
    }

    void slow_tail_off()
    {
        dino.SetBool("slow_tail", false);
    }
}
