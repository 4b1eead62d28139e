using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Has no behaviour of its own.
/// </summary>
public class target_look_at_one_shot : MonoBehaviour {



	// Use this for initialization
	void Start () {

		


	}
	
	// Update is called once per frame
	void Update () {
		

	}








}
