/*
 * Spawns an active copy of a debris prefab at the object's starting position, first after 0.3
 * seconds and then at random 0.3 to 0.6 second intervals.
 */
using UnityEngine;

public class VOLCANO_debris : MonoBehaviour {
	public GameObject parabolic_debris;
	private float time;
	private GameObject instantiatedObj;
	private Vector3 initpos;
	private float insta=0.3f;

	// Use this for initialization
	void Start () {
		// The spawn point is fixed here, so later movement of this object doesn't shift where
		// debris appears.
		initpos=transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		time += Time.deltaTime;
		if (time>insta) {
			instantiatedObj = Instantiate(parabolic_debris,initpos, Quaternion.identity);
			instantiatedObj.SetActive (true);
			insta=Random.Range(0.3f,0.6f);
			time=0;
		}
	}
}
