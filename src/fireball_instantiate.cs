/*
 * Spawns an active copy of the fireball_insta template at the template's own position and rotation
 * at random intervals, and schedules each copy to be destroyed after 12 seconds.
 */
using UnityEngine;

public class fireball_instantiate : MonoBehaviour {
    public GameObject fireball_insta;
    private GameObject instantiatedObj;

    private float counter;
    private float shoot_counter = 1f;

    public float siguiente_random_start = 3f;
    public float siguiente_random_end = 10f;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        counter += Time.deltaTime;
        if (counter > shoot_counter)
        {
            instantiatedObj = GameObject.Instantiate(fireball_insta, fireball_insta.transform.position, fireball_insta.transform.rotation);
            instantiatedObj.SetActive(true);
            
            Destroy(instantiatedObj, 12f);
            // The next spawn time is set from the running counter, so after the first shot at one
            // second the gaps fall between 3 and 10 seconds by default.
            shoot_counter = counter + Random.Range(siguiente_random_start, siguiente_random_end);
            
        }
    }
}
