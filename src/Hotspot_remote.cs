/*
 * Grows this object's scale with an accelerating step, like the options hotspot. When the scale
 * passes 0.4 it locks its own button, plays the "Disabled" trigger on its own animator, and
 * presses the options button through that button's own trigger. Enabling makes the button
 * clickable again and disabling locks it, and both restart the pulse at 0.05.
 */
using UnityEngine;

using UnityEngine.SceneManagement; 



using UnityEngine.UI;

public class Hotspot_remote: MonoBehaviour {


	
	public Button Hot_remote_but;

	public Animator hot_remote_anim;

	public Button Hot_op_but;


	public Animator Hotspot_op;




		float scale_counter = 0.05f;
		float increment = 0;

		Vector3 scale_hot;



	void Start () {

				scale_counter=0.05f;

	}

	// Update is called once per frame

	void Update () {




			scale_hot = new Vector3 (scale_counter, scale_counter, scale_counter);

			transform.localScale = scale_hot;

		if (scale_counter > 0.4) {

			// The button is locked before the options click fires, so the remote cannot be pressed
			// again until this object is re-enabled.
			Hot_remote_but.interactable = false;	
				scale_counter=0.05f;increment = 0;
			hot_remote_anim.SetTrigger ("Disabled");
			Hotspot_op.SetTrigger ("Pressed");
				Hot_op_but.onClick.Invoke();
			}


		if (scale_counter < 0.5) {

			scale_counter += Time.deltaTime/200f + increment;
			increment += Time.deltaTime / 200f;
		}

	}

	void OnDisable() {
	
		Hot_remote_but.interactable = false;	
		scale_counter=0.05f;increment = 0;


	}

	void OnEnable() {

		Hot_remote_but.interactable = true;	
		scale_counter=0.05f;increment = 0;


	}

}
