/*
 * Deletes every saved PlayerPrefs key whenever the scene starts.
 */
using UnityEngine;

public class delete_prefs_start : MonoBehaviour {
	void Start () {
		PlayerPrefs.DeleteAll ();
	}
}
