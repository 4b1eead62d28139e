/*
 * Follows the same pattern as reset_all_open: on Start it hides game_setup, deletes all
 * PlayerPrefs and writes names, level scores, stars, player levels, campaign values and
 * "CurrentPlayer" 2. Levels 2 to 4 get a high score of 0. No "3d" keys are written.
 */
using UnityEngine;

public class reset_jungle_fortress : MonoBehaviour {


	public GameObject game_setup;
	// Use this for initialization
	void Start () 
	{
		game_setup.SetActive (false);

		PlayerPrefs.DeleteAll ();

		PlayerPrefs.SetString("P1name","JUGADOR 1");
		PlayerPrefs.SetString("P2name","JUGADOR 2");
		PlayerPrefs.SetString("P3name","JUGADOR 3");
		
		PlayerPrefs.SetInt("L1HI",4800);		
		PlayerPrefs.SetInt("L2HI",0);
		PlayerPrefs.SetInt("L3HI",0);
		PlayerPrefs.SetInt("L4HI",0);
		PlayerPrefs.SetInt("L5HI",9000);
		
		PlayerPrefs.SetInt("L1HIname",1);
		PlayerPrefs.SetInt("L2HIname",2);
		PlayerPrefs.SetInt("L3HIname",1);
		PlayerPrefs.SetInt("L4HIname",1);
		PlayerPrefs.SetInt("L5HIname",1);
		
		PlayerPrefs.SetInt("L1stars",1);
		PlayerPrefs.SetInt("L2stars",2);
		PlayerPrefs.SetInt("L3stars",3);
		PlayerPrefs.SetInt("L4stars",4);
		PlayerPrefs.SetInt("L5stars",3);
		
		PlayerPrefs.SetInt("P1level",5);
		PlayerPrefs.SetInt("P2level",2);
		PlayerPrefs.SetInt("P3level",0);
		
		PlayerPrefs.SetInt("P1campaign_started",1);
		PlayerPrefs.SetInt("P2campaign_started",1);		
		PlayerPrefs.SetInt("P3campaign_started",0);
		
		PlayerPrefs.SetInt("CurrentPlayer",2);


	}
	

}
