/*
 * Animation events that set exactly one of four piranha animator flags and clear the other three,
 * so only one of these state flags is ever raised at a time; die_two also swaps in a death
 * controller.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class events_piranha : MonoBehaviour
{

    public Animator piranha;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void hit()
    {
        piranha.SetBool("hit", true);
        piranha.SetBool("die", false);
        piranha.SetBool("die_two", false);
        piranha.SetBool("attack", false);

    }

    void die()
    {
        piranha.SetBool("die", true);
        piranha.SetBool("hit", false);
        piranha.SetBool("die_two", false);
        piranha.SetBool("attack", false);
    }

    void die_two()
    {
        piranha.SetBool("die_two", true);
        piranha.SetBool("hit", false);
        piranha.SetBool("die", false);
        piranha.SetBool("attack", false);
        // Loads the controller by name from Resources; if the cast yields null, the animator is
        // left with no controller.
        piranha.runtimeAnimatorController = Resources.Load("death_piranha") as RuntimeAnimatorController;

    }

    void attack()
    {
        piranha.SetBool("attack", true);
        piranha.SetBool("hit", false);
        piranha.SetBool("die", false);
        piranha.SetBool("die_two", false);
    }
}
