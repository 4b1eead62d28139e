/*
 * Marks the active player's campaign as finished and the intro as unseen, then loads the epilogue
 * scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Audio;

public class epilogo : MonoBehaviour 
{
	void Start (){
		//CONGRATULATIONS, YOU WIN! :) CAMPAIGN END:; campaign_started=2 and intro will play again
		if (!start_manager.VR_MODE) {
			PlayerPrefs.SetInt ("P" + main_menu_GAME_SETUP.PLAYER_ACTIVE + "campaign_started" + "3d", 2);
			PlayerPrefs.SetInt ("P" + main_menu_GAME_SETUP.PLAYER_ACTIVE + "intro_viewed" + "3d", 0); //View intro again, it's cool 
		} 
		else 
		{
			PlayerPrefs.SetInt ("P" + main_menu_GAME_SETUP.PLAYER_ACTIVE + "campaign_started" , 2);
			PlayerPrefs.SetInt ("P" + main_menu_GAME_SETUP.PLAYER_ACTIVE + "intro_viewed" , 0); //View intro again, it's cool 
		}
		SceneManager.LoadScene("6_EPILOGO"); 
	}}
