/*
 * Activates preplaced enemies on a timer through three zones in turn, each pairing an enemy array
 * with a same-index array of trigger seconds. One index and one never-reset timer serve all zones,
 * so each zone's times count from scene start.
 */
using UnityEngine;

public class enemy_time_manager : MonoBehaviour
{
	[Space(1f)][Header("START 2-3")][Space(1f)]
	public int startfrom;
	public static int ENEMY_START; //Receives start from index custom scene
	public Animator dumycam;
	public SpriteRenderer oscurece;

	[Space(1f)]
	[Header("ZONA1")]
	[Space(1f)]
	int enemy_index;
	public GameObject[] enemies;
	public float[] seconds;
	float timer;
	Color A = Color.black;

	//ZONA2
	[Space(1f)]
	[Header("ZONA2")]
	[Space(1f)]
	public GameObject[] enemies2;
	[Space(1f)]
	public float[] seconds2;
	bool zona2;


	//ZONA3
	[Space(1f)]
	[Header("ZONA3")]
	[Space(1f)]
	public GameObject[] enemies3;
	[Space(1f)]
	public float[] seconds3;
	bool zona3;

	bool zona1=true;
	/// <summary>
	/// Last valid index of each zone's enemy array, used to tell when that zone is done.
	/// </summary>
	int zona1_last,zona2_last,zona3_last;
	void Start()
	{
		ENEMY_START = startfrom; //Receive index enemy start
		zona1_last = enemies.Length-1;
		zona2_last = enemies2.Length - 1;
		zona3_last = enemies3.Length - 1;
		startfrom = 0; 		//Clear because only wanted it to mark the edit
		ENEMY_START = 0;
		dumycam.speed = 1;
	}
	void Update ()
	{
		timer += Time.deltaTime;

		if(zona1){
		// At most one enemy spawns per frame, so several times already passed spawn on consecutive
		// frames; e.g. times 2, 2, 5 at timer 3 activate two enemies over two frames.
		if (timer > seconds [enemy_index]) 
			{
				if (enemies [enemy_index] != null) {enemies [enemy_index].SetActive (true);}
				enemy_index += 1;
				if (enemy_index > zona1_last) {zona1 = false;zona2 = true;enemy_index = 0;}
			}
		}

		else if(zona2){
			if (timer > seconds2 [enemy_index]) 
			{
				if (enemies2 [enemy_index] != null) {enemies2 [enemy_index].SetActive (true);}
				enemy_index += 1;
				if (enemy_index > zona2_last) {zona2 = false;zona3 = true;enemy_index = 0;}
			}
		}

		else if(zona3)
			if (timer > seconds3 [enemy_index]) 
			{
			if (enemies3 [enemy_index] != null) {enemies3 [enemy_index].SetActive (true);}
				enemy_index += 1;
				if (enemy_index > zona3_last) {zona3 = false;}
			}
	}
}
