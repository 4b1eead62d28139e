/*
 * Every frame, points this object's forward axis at minitarget_look, keeping world up as up.
 */
using UnityEngine;

public class billboard_simple : MonoBehaviour {

    public GameObject minitarget_look;	

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        transform.LookAt(minitarget_look.transform.position, Vector3.up);
	}
}
