/*
 * Pulses this object's scale and, when the pulse peaks, fires an animator trigger and presses a
 * linked button. Each frame the scale counter grows by a step that itself keeps growing, so the
 * swell speeds up. Enabling or disabling the component restarts the pulse.
 */
using UnityEngine;

using UnityEngine.SceneManagement; 



using UnityEngine.UI;

public class Hotspot_options: MonoBehaviour {




	public Button Hot_op_but;


	public Animator Hotspot_op;




		float scale_counter = 0.05f;
		float increment = 0;

		Vector3 scale_hot;



	void Start () {
		

	}

	// Update is called once per frame

	void Update () {




			scale_hot = new Vector3 (scale_counter, scale_counter, scale_counter);

			transform.localScale = scale_hot;

		// The scale is applied before this check, so one frame shows a value above 0.4 before the
		// counter drops back to 0.05.
		if (scale_counter > 0.4) {

				scale_counter=0.05f;increment = 0;

			Hotspot_op.SetTrigger ("Pressed");
				Hot_op_but.onClick.Invoke();
			}


		if (scale_counter < 0.5) {

			// At 60 fps each step adds about 0.0000833 on top of the accumulated increment, so 0.4
			// is passed after roughly 91 frames, about 1.5 s.
			scale_counter += Time.deltaTime/200f + increment;
			increment += Time.deltaTime / 200f;
		}

	}

	void OnDisable() {

		scale_counter=0.05f;increment = 0;


	}

	void OnEnable() {

		scale_counter=0.05f;increment = 0;


	}

}
