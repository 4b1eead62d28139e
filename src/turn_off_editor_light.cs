/*
 * Counts elapsed frame time and deactivates its own game object once more than 0.2 seconds have
 * passed.
 */
using UnityEngine;

public class turn_off_editor_light : MonoBehaviour {
	private float count;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		count+=Time.deltaTime;
		if(count>0.2f){
			gameObject.active=false;
		}
	}
}
