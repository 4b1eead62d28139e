using UnityEngine;

public class card_exit_hold : MonoBehaviour {

	private float hold_count;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Counter is never reset, so a re-enabled card hides again on the next frame.
		hold_count += Time.deltaTime;

		// The card hides itself after seven seconds.
		if (hold_count > 7f)
			this.gameObject.SetActive (false);
	}
}
