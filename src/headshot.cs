/*
 * On each activation, plays the attached audio and resets alpha to 1. Each frame it moves the
 * sprite up four units per second and lowers its alpha one unit per second, deactivating the
 * object once alpha goes below zero.
 */
using UnityEngine;

public class headshot : MonoBehaviour {
	private SpriteRenderer spriteRenderer;
	private Transform headshot_pos;
	private Color A = Color.white;
	// Use this for initialization
	void Start () {
		headshot_pos = GetComponent<Transform>();
		A.a = 1;
		spriteRenderer = GetComponent<SpriteRenderer>();
		AudioSource headshot_audio = GetComponent<AudioSource>();
		headshot_audio.Play ();
	}
	
	// Update is called once per frame
	void Update () {
		transform.position += new Vector3(0,Time.deltaTime*4f,0);
		if (A.a >= 0) {
						A.a -= Time.deltaTime * 1f;
		} else {
			this.gameObject.SetActive(false);		}

        spriteRenderer.color = A;
	}
	void OnEnable()
	{
		// Calling Start here replays the sound and restores full alpha each time the object is
		// activated again.
		Start ();
	}
}
