using UnityEngine;

/// <summary>
/// The fire axis chosen for the gamepad, as saved under "GAMEPAD_fire"; null while none is saved.
/// </summary>
public class load_gamepad : MonoBehaviour {

	public static string axis_fire {
		get {
			string axis = PlayerPrefs.GetString ("GAMEPAD_fire");
			if (axis == string.Empty)
				return null;
			return axis;
		}
	}

}
