/*
 * Adds a typed character to an on-screen e-mail field when a keyboard button calls the public
 * handler.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class VR_keyboard_input : MonoBehaviour {

	public Text email_text;
	private string letter;
	private string button_name;

	// Use this for initialization
	void Start () {
	
	}

	public void input_lettere(){
		button_name=EventSystem.current.currentSelectedGameObject.name;
		// The character is the last one of the selected button's name.
		letter=button_name.Substring(button_name.Length - 1);
		// Once the text holds 32 characters, further presses are ignored.
		if (email_text.text.Length<32){
			email_text.text=email_text.text+letter;
		}

	}
}
