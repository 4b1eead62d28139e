/*
 * Plays player sounds on this object's one AudioSource: each method loads a player_sfx clip by
 * index, sets its volume and plays it, cutting off any clip already playing.
 */
using UnityEngine;

public class audio_player : MonoBehaviour {

	public AudioClip[] player_sfx;

	// Use this for initialization
	void Start () {
	}
	
	private void Play_running()
	{
		GetComponent<AudioSource>().clip =  player_sfx[0];
        GetComponent<AudioSource>().volume = 0.7f;
        GetComponent<AudioSource>().Play();
	} 

	private void Play_walking()
	{
		GetComponent<AudioSource>().clip =  player_sfx[1]; 
        GetComponent<AudioSource>().volume = 1f;
        GetComponent<AudioSource>().Play();
	} 

	private void Play_fire()
	{
		GetComponent<AudioSource>().clip =  player_sfx[2];
        GetComponent<AudioSource>().volume = 1f;
		GetComponent<AudioSource>().Play();
        
	} 

	private void Play_handle()
	{
		// Index 4 requires player_sfx to hold at least five clips.
		GetComponent<AudioSource>().clip =  player_sfx[4];
        GetComponent<AudioSource>().volume = 0.2f;
		GetComponent<AudioSource>().Play();
	} 
}
