/*
 * Keeps a marker between an animal and the camera object, turned the way the camera faces, with
 * two methods that swap the AudioSource clip and play it.
 */
using UnityEngine;

public class target_predator_head : MonoBehaviour {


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
		target_appear.clip = predator_rot;
		// Only this clip forces full volume; the target_set clip plays at whatever volume the
		// source already has.
		target_appear.volume = 1f;
		target_appear.Play ();
	}
		
	/// <summary>
	/// Reruns Start so the source is fetched and played on every enable.
	/// </summary>
	private void OnEnable()
	{
		Start ();
	}
}
