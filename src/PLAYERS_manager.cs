/*
 * Edits and stores the names of three players through an on-screen keyboard. The static
 * main_menu_GAME_SETUP.PLAYER_ACTIVE (1 to 3) selects which input field, prefs key and arrow pair
 * each method touches. start_manager.VR_MODE chooses between plain keys such as "P1name" and the
 * "3d"-suffixed keys. The expected order is to pick a player (Jug1 to Jug3), type with
 * input_letter, then finish with input_ok to save or input_cancel to restore. name_cleared and the
 * locked P*_input_off buttons carry the editing state between those calls.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class PLAYERS_manager : MonoBehaviour {



	public Text PLAYER_ACTIVE_name;
	public GameObject keyboard;
	private string letter;
	private string button_name;
	/// <summary>
	/// After Start this holds the same Text object as PLAYER_ACTIVE_name, not a copy of its text.
	/// Typing only changes the input fields, so its text is the last loaded or confirmed name.
	/// </summary>
	private Text PLAYER_input_temp_name;
	/// <summary>
	/// False until the first keystroke of an edit. input_ok and input_cancel reset it so the next
	/// edit can clear the field again.
	/// </summary>
	private bool name_cleared;
	public Text input_P1;
	public Text input_P2;
	public Text input_P3;

	public Button P1_input_off;
	public Button P2_input_off;
	public Button P3_input_off;

	public GameObject p1_arrow_left;
	public GameObject p1_arrow_right;
	public GameObject p2_arrow_left;
	public GameObject p2_arrow_right;
	public GameObject p3_arrow_left;
	public GameObject p3_arrow_right;

	public GameObject CHEATS_panel;
	// Use this for initialization
	void Start () {

		// With VR_MODE false the name comes from the "3d" key, otherwise from the plain key. A
		// PLAYER_ACTIVE outside 1 to 3 leaves the label unchanged.
		if (!start_manager.VR_MODE) {

			if (main_menu_GAME_SETUP.PLAYER_ACTIVE == 1) {
				PLAYER_ACTIVE_name.text = PlayerPrefs.GetString ("P1name3d").ToString ();
			}

			if (main_menu_GAME_SETUP.PLAYER_ACTIVE == 2) {
				PLAYER_ACTIVE_name.text = PlayerPrefs.GetString ("P2name3d").ToString ();
			}

			if (main_menu_GAME_SETUP.PLAYER_ACTIVE == 3) {
				PLAYER_ACTIVE_name.text = PlayerPrefs.GetString ("P3name3d").ToString ();
			}


		} 
		else 
		{



			if (main_menu_GAME_SETUP.PLAYER_ACTIVE == 1) {
				PLAYER_ACTIVE_name.text = PlayerPrefs.GetString ("P1name").ToString ();
			}

			if (main_menu_GAME_SETUP.PLAYER_ACTIVE == 2) {
				PLAYER_ACTIVE_name.text = PlayerPrefs.GetString ("P2name").ToString ();
			}

			if (main_menu_GAME_SETUP.PLAYER_ACTIVE == 3) {
				PLAYER_ACTIVE_name.text = PlayerPrefs.GetString ("P3name").ToString ();
			}

		}
		PLAYER_input_temp_name = PLAYER_ACTIVE_name;


	}

	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Reloads the active player's name and shows only that player's two arrows, hiding the other
	/// pairs. The plain key is read first and then overwritten by the "3d" key when VR_MODE is
	/// false, so the result matches Start. Any other PLAYER_ACTIVE value changes nothing.
	/// </summary>
	public void enable_arrows()
	{
	


		if (main_menu_GAME_SETUP.PLAYER_ACTIVE == 1) {

			PLAYER_ACTIVE_name.text = PlayerPrefs.GetString ("P1name").ToString ();
			if (!start_manager.VR_MODE ) {
				PLAYER_ACTIVE_name.text = PlayerPrefs.GetString ("P1name3d").ToString ();

			}
			p1_arrow_left.SetActive (true);
			p1_arrow_right.SetActive (true);
			p2_arrow_left.SetActive (false);
			p2_arrow_right.SetActive (false);
			p3_arrow_left.SetActive (false);
			p3_arrow_right.SetActive (false);



		} 
		if (main_menu_GAME_SETUP.PLAYER_ACTIVE == 2) 
		{

		
			PLAYER_ACTIVE_name.text = PlayerPrefs.GetString ("P2name").ToString ();

			if (!start_manager.VR_MODE ) 
			{
				PLAYER_ACTIVE_name.text = PlayerPrefs.GetString ("P2name3d").ToString ();

			}
			p1_arrow_left.SetActive (false);
			p1_arrow_right.SetActive (false);
			p2_arrow_left.SetActive (true);
			p2_arrow_right.SetActive (true);
			p3_arrow_left.SetActive (false);
			p3_arrow_right.SetActive (false);


		} 
		if (main_menu_GAME_SETUP.PLAYER_ACTIVE == 3) 
		{

			PLAYER_ACTIVE_name.text = PlayerPrefs.GetString ("P3name").ToString ();

			if (!start_manager.VR_MODE ) {
				PLAYER_ACTIVE_name.text = PlayerPrefs.GetString ("P3name3d").ToString ();

			}
			p1_arrow_left.SetActive (false);
			p1_arrow_right.SetActive (false);
			p2_arrow_left.SetActive (false);
			p2_arrow_right.SetActive (false);
			p3_arrow_left.SetActive (true);
			p3_arrow_right.SetActive (true);

		}


	
	}

	/// <summary>
	/// Makes player 1 active, shows its stored name and records the choice under "CurrentPlayer3d"
	/// or "CurrentPlayer". Other scripts read that value to build keys such as "P1level".
	/// </summary>
	public void Jug1()
	{
		

		if (!start_manager.VR_MODE) {
			PLAYER_ACTIVE_name.text = PlayerPrefs.GetString ("P1name3d").ToString ();
			main_menu_GAME_SETUP.PLAYER_ACTIVE = 1;

			PLAYER_input_temp_name = PLAYER_ACTIVE_name;
			PlayerPrefs.SetInt ("CurrentPlayer3d", 1);
		} else {

			PLAYER_ACTIVE_name.text = PlayerPrefs.GetString ("P1name").ToString ();
			main_menu_GAME_SETUP.PLAYER_ACTIVE = 1;

			PLAYER_input_temp_name = PLAYER_ACTIVE_name;
			PlayerPrefs.SetInt ("CurrentPlayer", 1);
		}



	}

	public void Jug2()
	{
		
		if (!start_manager.VR_MODE) 
		{
		
			PLAYER_ACTIVE_name.text = PlayerPrefs.GetString ("P2name3d").ToString ();
			main_menu_GAME_SETUP.PLAYER_ACTIVE = 2;

			PLAYER_input_temp_name = PLAYER_ACTIVE_name;
			PlayerPrefs.SetInt ("CurrentPlayer3d", 2);
		}
		else 
		{
		
			PLAYER_ACTIVE_name.text = PlayerPrefs.GetString ("P2name").ToString ();
			main_menu_GAME_SETUP.PLAYER_ACTIVE = 2;

			PLAYER_input_temp_name = PLAYER_ACTIVE_name;
			PlayerPrefs.SetInt ("CurrentPlayer", 2);

		}



	}

	public void Jug3()
	{
		
		if (!start_manager.VR_MODE) 
		{
			PLAYER_ACTIVE_name.text = PlayerPrefs.GetString ("P3name3d").ToString ();
			main_menu_GAME_SETUP.PLAYER_ACTIVE = 3;

			PlayerPrefs.SetInt ("CurrentPlayer3d", 3);
		} 
		else 
		{
			PLAYER_ACTIVE_name.text = PlayerPrefs.GetString ("P3name").ToString ();
			main_menu_GAME_SETUP.PLAYER_ACTIVE = 3;

			PlayerPrefs.SetInt ("CurrentPlayer", 3);
		}


	}

	public void InputText_on ()
	{
		keyboard.SetActive (true);

	}

	public void InputText_off ()
	{
		keyboard.SetActive (false);

	}

	/// <summary>
	/// Appends one character, taken from the name of the clicked UI object, to the active player's
	/// input field.
	/// </summary>
	public void input_letter ()
	{


		// The three buttons stay locked until input_ok or input_cancel re-enables them.
		P1_input_off.interactable = false;
		P2_input_off.interactable = false;
		P3_input_off.interactable = false;



		// With nothing selected, button_name keeps its value from the previous call, so the
		// previous letter is typed again. On a first call with no selection, letter stays null and
		// appending it adds nothing.
		if (EventSystem.current.currentSelectedGameObject != null) 
		{

			button_name = EventSystem.current.currentSelectedGameObject.name;
		
		}
		if (button_name != null) 
		{
			// The character is the last one of the button's name: a button named "Key_A" types
			// "A".
			letter = button_name.Substring (button_name.Length - 1);
		}

		if (main_menu_GAME_SETUP.PLAYER_ACTIVE == 1) 
		{
			// The first keystroke of an edit clears the field while it still shows the saved name, so
			// typing replaces the name instead of adding to it.
			if (!name_cleared && string.Equals(input_P1.text, PLAYER_input_temp_name.text)) 
			{
				input_P1.text = string.Empty;

			}
			// Names are capped at 8 characters, and a keystroke at length 8 is dropped. An
			// untouched "PLAYER 1" is already 8 long, so only the clear above leaves room.
			if (input_P1.text.Length < 8) {


				input_P1.text = input_P1.text + letter;
			}
		}

		if (main_menu_GAME_SETUP.PLAYER_ACTIVE == 2 ) 
		{

			if (!name_cleared && string.Equals(input_P2.text, PLAYER_input_temp_name.text)) 
			{
				input_P2.text = string.Empty;

			}
			if (input_P2.text.Length < 8) {


				input_P2.text = input_P2.text + letter;
			}
		}

		if (main_menu_GAME_SETUP.PLAYER_ACTIVE == 3 ) 
		{
			if (!name_cleared && string.Equals(input_P3.text, PLAYER_input_temp_name.text)) 
			{
				input_P3.text = string.Empty;

			}

			if (input_P3.text.Length < 8) {
				input_P3.text = input_P3.text + letter;
			}
		}
		// This is set even when no player branch ran, so every later key in this edit appends
		// instead of clearing.
		name_cleared = true;
	}

	/// <summary>
	/// Ends the edit by re-arming the clear and unlocking the buttons. It then saves the active
	/// field under the key for the current mode and copies it onto the label.
	/// </summary>
	public void input_ok ()
	{
		name_cleared = false;

		P1_input_off.interactable = true;
		P2_input_off.interactable = true;
		P3_input_off.interactable = true;


		if (!start_manager.VR_MODE) 
		{

			if (main_menu_GAME_SETUP.PLAYER_ACTIVE == 1 ) {

				PlayerPrefs.SetString ("P1name3d", input_P1.text);
				PLAYER_ACTIVE_name.text = input_P1.text;

			}

			if (main_menu_GAME_SETUP.PLAYER_ACTIVE == 2) {
				PlayerPrefs.SetString ("P2name3d", input_P2.text);
				PLAYER_ACTIVE_name.text = input_P2.text;
			}

			if (main_menu_GAME_SETUP.PLAYER_ACTIVE == 3) 
			{
				PlayerPrefs.SetString ("P3name3d", input_P3.text);
				PLAYER_ACTIVE_name.text = input_P3.text;
			}

		} else 
		{

			if (main_menu_GAME_SETUP.PLAYER_ACTIVE == 1 ) {

				PlayerPrefs.SetString ("P1name", input_P1.text);
				PLAYER_ACTIVE_name.text = input_P1.text;

			}

			if (main_menu_GAME_SETUP.PLAYER_ACTIVE == 2) {
				PlayerPrefs.SetString ("P2name", input_P2.text);
				PLAYER_ACTIVE_name.text = input_P2.text;
			}

			if (main_menu_GAME_SETUP.PLAYER_ACTIVE == 3) 
			{
				PlayerPrefs.SetString ("P3name", input_P3.text);
				PLAYER_ACTIVE_name.text = input_P3.text;
			}

		}


	}

	/// <summary>
	/// Abandons the edit by writing the label's text, which typing never changed, back into both
	/// the prefs key and the active input field. The last line assigns the label from itself, since
	/// PLAYER_input_temp_name refers to that same label.
	/// </summary>
	public void input_cancel ()
	{
		name_cleared = false;

		P1_input_off.interactable = true;
		P2_input_off.interactable = true;
		P3_input_off.interactable = true;

		if (!start_manager.VR_MODE) {
			if (main_menu_GAME_SETUP.PLAYER_ACTIVE == 1) {

				PlayerPrefs.SetString ("P1name3d", PLAYER_input_temp_name.text);
				input_P1.text = PLAYER_input_temp_name.text;
			}
			if (main_menu_GAME_SETUP.PLAYER_ACTIVE == 2) {
				PlayerPrefs.SetString ("P2name3d", PLAYER_input_temp_name.text);
				input_P2.text = PLAYER_input_temp_name.text;
			}
			if (main_menu_GAME_SETUP.PLAYER_ACTIVE == 3) {
				PlayerPrefs.SetString ("P3name3d", PLAYER_input_temp_name.text);
				input_P3.text = PLAYER_input_temp_name.text;
			}
		} else 
		{

			if (main_menu_GAME_SETUP.PLAYER_ACTIVE == 1) {

				PlayerPrefs.SetString ("P1name", PLAYER_input_temp_name.text);
				input_P1.text = PLAYER_input_temp_name.text;
			}
			if (main_menu_GAME_SETUP.PLAYER_ACTIVE == 2) {
				PlayerPrefs.SetString ("P2name", PLAYER_input_temp_name.text);
				input_P2.text = PLAYER_input_temp_name.text;
			}
			if (main_menu_GAME_SETUP.PLAYER_ACTIVE == 3) {
				PlayerPrefs.SetString ("P3name", PLAYER_input_temp_name.text);
				input_P3.text = PLAYER_input_temp_name.text;
			}
		}
		 

		PLAYER_ACTIVE_name.text = PLAYER_input_temp_name.text;


	}


}
