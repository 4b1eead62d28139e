using UnityEngine;

/// <summary>
/// Empty placeholder; attaching it has no effect.
/// </summary>
public class bridge_light : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	
	}
}
