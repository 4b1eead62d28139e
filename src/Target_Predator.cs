/*
 * Holds a marker between an animal's transform and the camera object, turned the way the camera
 * faces, and plays its AudioSource on every enable.
 */
using UnityEngine;

public class Target_Predator : MonoBehaviour {


	public GameObject lookat;
	public Transform target;

	float scaler;
	public AudioClip target_set;
	public AudioClip predator_rot;
	AudioSource target_appear;

	Vector3 end_pos;

	public float target_final_size = 0.3f;
	public float target_distance_to_camera = 10f;
	Color A = Color.white;

	Vector3 target_pos;
	Vector3 current_pos;

	// Use this for initialization

	void Start () {

		A.a = 0f;
	
		target_appear = GetComponent<AudioSource> ();
		target_appear.Play ();


	}
	
	// Update is called once per frame

	void LateUpdate () {

		current_pos = target.transform.position;

		// Steps at most target_distance_to_camera from the animal toward the camera: with the
		// default 10, an animal 30 units away gets its marker 20 from the camera.
		transform.position = Vector3.MoveTowards (current_pos, lookat.transform.position, target_distance_to_camera);
		transform.LookAt (transform.position + lookat.transform.rotation * Vector3.forward, lookat.transform.rotation * Vector3.up);
	}

	void PlayPredatorActive()
	{
		target_appear.clip = target_set;
		target_appear.Play ();
	}

	void PlayPredatorRota()
	{
	
	}

	private void OnEnable()
	{
		Start ();
	}
}
