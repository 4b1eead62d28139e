/*
 * Moves the object along the head's facing at 2 units per second, or 10 with space held. It tracks
 * the position in player_direction and keeps the height between 2 and 4.
 */
using UnityEngine;

public class player_walk : MonoBehaviour
{
	public GameObject head;
	private Vector3 player_direction;

	// Use this for initialization
	void Start () 
	{
		player_direction = transform.position;
	}
	
	// Update is called once per frame
	void Update ()
	{
		player_direction = player_direction + head.transform.forward * 2f * Time.deltaTime;

		if (Input.GetKey ("space")) 
		{
			player_direction = player_direction + head.transform.forward * 8f * Time.deltaTime;
		}


		if (player_direction.y > 4) 
		{
			player_direction.y = 4;
		}

		if (player_direction.y < 2) 
		{
			player_direction.y = 2;
		}

		transform.position = player_direction;


	}
}
