using UnityEngine;

public class camp_img_on_off : MonoBehaviour {

	public Animator camp_cont;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Ties the animator flag to this object's active state, and skips it when no animator is
	/// assigned.
	/// </summary>
	void OnEnable(){

		if (camp_cont != null) {
			camp_cont.SetBool ("camp_open", true);
		}
	
	}
	
	void OnDisable(){

		if (camp_cont != null) {
			camp_cont.SetBool ("camp_open", false);
		}
	}

}
