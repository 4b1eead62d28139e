/*
 * Writes default PlayerPrefs entries on a first run, then copies this component's inspector flags
 * into static fields that are readable through the class name. The static copies only hold these
 * values once Awake has run, so they should be read from Start or later.
 */
using UnityEngine;

public class FINAL_GAME_MANAGER : MonoBehaviour {
	[Space(1)]
	[Header("LANGUAGE")]
	[Tooltip("-1 Prefs  0 ENG 1 ESP 2 GER 3 FRA 4 ITA")]
	public int Fuerza_LANGUAGE;
	public static int Forzar_LANGUAGE;

	[Space(2)]
	[Header("FINAL GAME")]
	[Tooltip("No hace caso a los cheats de cada mision")]
	public bool Fuerza_FINAL_GAME;
	public static bool FORZAR_FINAL_GAME;

	[Space(2)]
	[Header("FORZAR_INTROS")]
	[Tooltip("Forzar en version final")]
	public bool Fuerza_INTROS;
	public static bool FORZAR_INTROS;

	[Space(2)]
	[Header("FORZAR 3 VIDAS")]
	[Tooltip("Forzar en version final")]
	public bool Fuerza_3VIDAS;
	public static bool FORZAR_3VIDAS;





	void Awake()
	{
		// GetString returns an empty string for a missing key, so a missing fire binding counts as
		// a first run, and every default, including CurrentPlayer and Language, is written at that
		// point.
		if (PlayerPrefs.GetString ("GAMEPAD_fire") == string.Empty) {
			PlayerPrefs.SetString ("GAMEPAD_fire", "J1_B0");
			PlayerPrefs.SetInt ("GAMEPAD_fire_id", 17);
			PlayerPrefs.SetString ("KEY_fire", "Joystick1Button2");
			PlayerPrefs.SetInt ("KEY_fire_id", 0);
			
			PlayerPrefs.SetInt("CurrentPlayer", 1);
			PlayerPrefs.SetInt("Language", 0);
			
			
		}

		// Both language fields take the stored value, which replaces whatever was set in the
		// inspector.
		Fuerza_LANGUAGE = PlayerPrefs.GetInt("Language");
		Forzar_LANGUAGE = PlayerPrefs.GetInt("Language");
		FORZAR_FINAL_GAME = Fuerza_FINAL_GAME;
		FORZAR_INTROS = Fuerza_INTROS;
		FORZAR_3VIDAS = Fuerza_3VIDAS;
	}
}
