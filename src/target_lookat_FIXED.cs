/*
 * Places a sprite marker between an animal and the camera object, facing the way the camera faces,
 * and fades it in once; a separate method plays stego_sfx on the attached AudioSource.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;



public class target_lookat_FIXED : MonoBehaviour {


	public GameObject lookat;
	public AudioClip stego_sfx;

	public float target_distance_to_camera = 10f;
	Color A = Color.white;
	private SpriteRenderer spriteRenderer;


	public Transform target;



	// Use this for initialization
	void Start () {

		A.a = 0f;

		spriteRenderer = GetComponent<SpriteRenderer> ();

	}

	void Play_tail_target()
	{
		GetComponent<AudioSource> ().clip = stego_sfx;
		GetComponent<AudioSource> ().Play ();
	}



	// Update is called once per frame
	void LateUpdate () {


		transform.position = Vector3.MoveTowards (target.transform.position, lookat.transform.position, target_distance_to_camera);
		transform.LookAt (transform.position + lookat.transform.rotation * Vector3.forward, lookat.transform.rotation * Vector3.up);







		// Fades in at 3 per second, about 0.33 s, then stops writing the color; alpha is not reset
		// on re-enable.
		if (A.a < 1f) {
			A.a += Time.deltaTime * 3f;
			spriteRenderer.color = A;
		}
	}

	private void OnEnable()
	{
	}
}
