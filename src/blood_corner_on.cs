using UnityEngine;

/// <summary>
/// Takes one life each time the player is hit: hides that life's icons and, at the last one,
/// starts the game over.
/// </summary>
public class blood_corner_on : MonoBehaviour {

	public static bool player_been_hit;

	public stage_manager stage;


	void Update () {

		if (player_been_hit) {

			player_been_hit = false;
			stage_manager.lives_n--;

			if (stage_manager.lives_n >= 0 && stage_manager.lives_n < stage.lives_ui.Length) {
				stage.lives_ui [stage_manager.lives_n].SetActive (false);
				stage.lives_ui_left [stage_manager.lives_n].SetActive (false);
			}

			if (stage_manager.lives_n <= 0)
				stage_manager.GAMEOVER_ON = true;
		}

	}

}
