/*
 * Resets a shared tracking-smoothing value to 10 on start or enable, then lowers it by 3 per
 * second to a floor of 1.
 */
using UnityEngine;

public class Wait_tracking_CARD : MonoBehaviour {
	public float track_slow_public;
	public static float track_slow=10;
	public static bool track_rot;
	public float increment=5;
	
	// Use this for initialization
	void Start () {
		track_rot=false;
		track_slow_public=10f;
	}
	
	// Update is called once per frame
	void Update () {
		track_slow_public-=Time.deltaTime*3;
		// From 10 it reaches the floor after 3 seconds.
		if (track_slow_public<=1){
			track_slow_public=1f;
		}
		track_slow=track_slow_public;
		
	}
	
	void OnEnable() {
		// Re-enabling restarts the ramp from 10.
		Start();
	}
}
