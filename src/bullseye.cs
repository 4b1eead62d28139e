using UnityEngine;

public class bullseye : MonoBehaviour {

	public Transform target;
	public Vector3 WorldNamePos;
	public GameObject Enemy;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		// The enemy is looked up by name every frame, and the lookup throws if no such object
		// exists.
		Enemy = GameObject.Find ("Allosaurus_01");
		// The one-unit upward offset keeps the marker above the enemy's origin, in screen pixels
		// for a screen-space canvas.
		WorldNamePos = Camera.main.WorldToScreenPoint (Enemy.transform.position + new Vector3 (0, 1, 0));
		transform.position = WorldNamePos;
		
	}
}
