/*
 * Each frame, places this object on the line from its starting position toward lookat, at most
 * target_distance_to_camera units along it, and turns it to face lookat. Because it always
 * measures from the starting position, the offset does not build up over frames.
 */
using UnityEngine;

public class glow_lookat : MonoBehaviour {

    public Transform target;
    private Vector3 target_orig;
    public GameObject lookat;
    public float target_distance_to_camera = 5f;
    void Start()
    {
        
        target_orig = transform.position;
    }
    // Update is called once per frame
    void Update ()
    {
        transform.position = Vector3.MoveTowards(target_orig, lookat.transform.position, target_distance_to_camera);
        transform.LookAt(lookat.transform, Vector3.forward);
	
	}
}
