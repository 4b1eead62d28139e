/*
 * In Awake, writes default names for players 1 to 3 under the plain keys.
 */
using UnityEngine;

public class reset_data : MonoBehaviour 
{


	void Awake () 
	{
			PlayerPrefs.SetString("P1name","PLAYER 1");
			PlayerPrefs.SetString("P2name","PLAYER 2");
			PlayerPrefs.SetString("P3name","PLAYER 3");
	
	}
	
	void Start () 
	{
	
	}
	
	void Update () 
	{
	
	}
}
