/*
 * When start_manager.VR_MODE is false at scene start, shifts the lives object and toggles two
 * object lists.
 */
using UnityEngine;

public class enable_disable_NO_VR : MonoBehaviour {

	public GameObject [] enable_NO_VR;
	public GameObject [] disable_NO_VR;
	public GameObject lives_novr_to_left;
	public float lives_to_z;
	public float lives_to_left = -0.9f;
	public float lives_to_y = 0.1f;

	void Start () {
		if (!start_manager.VR_MODE) {
			// Adds the offset to the current local position rather than setting it.
			lives_novr_to_left.transform.localPosition += new Vector3 (lives_to_left, lives_to_y, lives_to_z);
			for (int i = 0; i < enable_NO_VR.Length; i++) {
				enable_NO_VR [i].SetActive (true);
			}
			for (int j = 0; j < disable_NO_VR.Length; j++) {
				disable_NO_VR [j].SetActive (false);
			}
		}
		// Runs in VR mode too.
		Destroy (this.gameObject);
	}
}
