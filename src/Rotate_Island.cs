/*
 * Each frame, tilts this object against Card_head by scaling two components of Card_head's
 * rotation quaternion by 30, dividing by suavizado and applying them as Euler angles.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Rotate_Island : MonoBehaviour {


	public GameObject Card_head;
	Vector3 originrot;

	float counter;
	float counterx;
	float rotax;
	float rotay;
	float rotaz;

	public float suavizado = 1;
	// Use this for initialization
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {
		counter = Card_head.transform.rotation.y;
		rotay= counter;
		if (counter > 180) {
			rotay = -360 + counter;
		}
			counterx = Card_head.transform.rotation.x;
		rotax= counterx;
		if (counterx > 180) {
			rotax = -360 + counterx;
		}
	
		originrot.y = -(rotay *30)/suavizado;
		// Example: rotax 0.2, rotay 0.5, suavizado 1 gives x = -(6 - 7.5) = 1.5 degrees, so
		// turning also adds tilt.
		originrot.x = -((rotax*30 - Mathf.Abs (rotay * rotay*30))/suavizado);

		
		transform.rotation= Quaternion.Euler( originrot);	





		
	}
}
