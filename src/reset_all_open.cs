	/*
	 * On Start, hides game_setup, deletes every PlayerPrefs entry and writes a fixed set of
	 * values. These cover three player names, the HI, HIname and stars values for levels 1 to 5,
	 * per-player levels, campaign_started values and "CurrentPlayer" 2. Only plain keys are
	 * written, so every "3d" key is absent afterwards.
	 */
	using UnityEngine;

public class reset_all_open : MonoBehaviour 
{
	public GameObject game_setup;
	
	void Start () 
	{

		game_setup.SetActive (false);

		PlayerPrefs.DeleteAll ();

		PlayerPrefs.SetString("P1name","ALPHA 1");
		PlayerPrefs.SetString("P2name","BRAVO 2");
		PlayerPrefs.SetString("P3name","DELTA 3");
		
		PlayerPrefs.SetInt("L1HI",4800);
		PlayerPrefs.SetInt("L2HI",52500);
		PlayerPrefs.SetInt("L3HI",36250);
		PlayerPrefs.SetInt("L4HI",8000);
		PlayerPrefs.SetInt("L5HI",9000);
		
		PlayerPrefs.SetInt("L1HIname",1);
		PlayerPrefs.SetInt("L2HIname",2);
		PlayerPrefs.SetInt("L3HIname",1);
		PlayerPrefs.SetInt("L4HIname",1);
		PlayerPrefs.SetInt("L5HIname",2);
		
		PlayerPrefs.SetInt("L1stars",1);
		PlayerPrefs.SetInt("L2stars",2);
		PlayerPrefs.SetInt("L3stars",3);
		PlayerPrefs.SetInt("L4stars",4);
		PlayerPrefs.SetInt("L5stars",3);

		PlayerPrefs.SetInt("P1level", 5);
		PlayerPrefs.SetInt("P2level", 2);
		PlayerPrefs.SetInt("P3level", 0);

		
		PlayerPrefs.SetInt("P1campaign_started",1);
		PlayerPrefs.SetInt("P2campaign_started",1);		
		PlayerPrefs.SetInt("P3campaign_started",0);


		PlayerPrefs.SetInt("CurrentPlayer",2);
	
	}
	
	void Update () 
	{
	
	}
}
