/*
 * Builds an email string from on-screen key buttons. Each button sends the last character of its
 * name as the key. "¿" deletes one character, and any other key is appended until the text holds
 * 32 characters.
 */
using UnityEngine; 




using UnityEngine.UI;

using UnityEngine.EventSystems;

using UnityEngine.SceneManagement;




public class input_email : MonoBehaviour
{






	public Text email_text;


	string lettere;
	string button_name;




	// Use this for initialization

	void Start () {

	}



	void Update () {

	}

		public void input_lettere () {



			// If nothing is selected, button_name keeps the previous press, so the last key is
			// entered again.
			if (EventSystem.current.currentSelectedGameObject!= null)
			{
				button_name = EventSystem.current.currentSelectedGameObject.name;
			}

			if (button_name != null) {
				// Only the final character of the button name counts. For example, a button named
				// "Key_a" types "a".
				lettere = button_name.Substring (button_name.Length - 1);	
			}


			if (lettere == "¿") {
				int length = email_text.text.Length;
				if (length > 0) {
					email_text.text = email_text.text.Substring (0, length - 1);

					
				}

			} else {


				// The cap is tested before appending, so the text can hold at most 32 characters.
				if (email_text.text.Length < 32) {
					email_text.text = email_text.text + lettere;
				}	



			}


			Debug.Log (lettere);
		}





}
