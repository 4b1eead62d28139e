/*
 * Plays one of four intro clips through this object's AudioSource, one per method, each at a
 * rising volume from 0.15 to 0.40. No caller of these methods appears here.
 */
using UnityEngine;

using UnityEngine.SceneManagement;

public class Intro_REX_muerte_dinos: MonoBehaviour {


	public AudioClip[] intro_rex_kaput_dinos;



	// Use this for initialization

	void Start () {

	}



	void Muere_compsog1 () {


		// Each method reads a fixed index from 0 to 3, so the array needs at least four clips or
		// the call throws.
		GetComponent<AudioSource>().clip = intro_rex_kaput_dinos [0];

		GetComponent<AudioSource>().volume = 0.15f;

		GetComponent<AudioSource>().Play ();
	}



	void Muere_raptor1 () {


		GetComponent<AudioSource>().clip = intro_rex_kaput_dinos [1];

		GetComponent<AudioSource>().volume = 0.2f;

		GetComponent<AudioSource>().Play ();
	}


	void Muere_compsog2 () {


		GetComponent<AudioSource>().clip = intro_rex_kaput_dinos [2];

		GetComponent<AudioSource>().volume = 0.30f;

		GetComponent<AudioSource>().Play ();
	}


	void Muere_compsog3 () {


		GetComponent<AudioSource>().clip = intro_rex_kaput_dinos [3];

		GetComponent<AudioSource>().volume = 0.40f;

		GetComponent<AudioSource>().Play ();
	}


}
