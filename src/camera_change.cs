/*
 * Switches among four intro cameras and enables scene effects through parameterless methods that
 * this class never calls itself; each Cam_ method leaves exactly one of intro_cams 0 to 3 active.
 */
using UnityEngine;

public class camera_change : MonoBehaviour {

	/// <summary>
	/// Needs at least four entries, since the Cam_ methods index 0 to 3 directly; a shorter array
	/// throws.
	/// </summary>
	public GameObject[] intro_cams;
	public GameObject  Smoke;
	public GameObject  thunder_clouds;
	public GameObject  thunder;
	public GameObject sparks;
	public GameObject sparks_audio;
	public GameObject warning;
	public GameObject rain_top;

	// Use this for initialization
	void Start () {
		
	}

	void Cam_01 (){
		intro_cams [1].SetActive (false);
		intro_cams [2].SetActive (false);
		intro_cams [3].SetActive (false);
		intro_cams [0].SetActive (true);
	}

	void Cam_02 (){
		intro_cams [0].SetActive (false);
		intro_cams [2].SetActive (false);
		intro_cams [3].SetActive (false);
		intro_cams [1].SetActive (true);
	}

	void Cam_03 (){
		intro_cams [1].SetActive (false);
		intro_cams [0].SetActive (false);
		intro_cams [3].SetActive (false);
		intro_cams [2].SetActive (true);
	}

	void Cam_04 (){
		intro_cams [1].SetActive (false);
		intro_cams [0].SetActive (false);
		intro_cams [2].SetActive (false);
		intro_cams [3].SetActive (true);
	}

	void Smoke_on (){
		Smoke.SetActive (true);
	}

	void Thunder_on (){
		thunder_clouds.SetActive (true);
		thunder.SetActive (true);
	}

	/// <summary>
	/// Only the clouds are hidden; thunder, enabled alongside them in Thunder_on, stays active.
	/// </summary>
	void Thunder_off (){
		thunder_clouds.SetActive (false);
	}

	void Sparks_on (){
		sparks.SetActive (true);
		sparks_audio.SetActive (true);
	}

	void Warning_on(){
		warning.SetActive (true);
	}
}
