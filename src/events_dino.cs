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

    static readonly string[] flags = { "hit", "die", "die_two", "hit_head", "hit_fall" };

    // Raises the one flag and clears the other four.
    void Only(string flag)
    {
        foreach (string f in flags)
            dino.SetBool(f, f == flag);
    }

    void hit() { Only("hit"); }

    void die() { Only("die"); }

    void die_two() { Only("die_two"); }

    void hit_head() { Only("hit_head"); }

    void hit_fall() { Only("hit_fall"); }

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
