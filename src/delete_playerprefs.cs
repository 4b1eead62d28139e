/*
 * Hides the setup object, wipes all saved preferences and writes default fire bindings.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class delete_playerprefs : MonoBehaviour
{
	public GameObject game_setup;
	void Awake(){
		game_setup.SetActive (false);
		PlayerPrefs.DeleteAll (); //To restore status quo

		//Now we restore the controller
		if(PlayerPrefs.GetString ("GAMEPAD_fire")==string.Empty){
			PlayerPrefs.SetString ("GAMEPAD_fire","J1_B0");PlayerPrefs.SetInt ("GAMEPAD_fire_id",17);}
		if(PlayerPrefs.GetString ("KEY_fire")==string.Empty){
			PlayerPrefs.SetString ("KEY_fire","Joystick1Button2");PlayerPrefs.SetInt ("KEY_fire_id",0);}
	}
	void Start()
	{
	}
}
