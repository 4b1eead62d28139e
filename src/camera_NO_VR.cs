/*
 * Runs once from Start and reads the static start_manager.VR_MODE flag to pick the camera setup.
 */
using UnityEngine;

public class camera_NO_VR : MonoBehaviour
{

	public GameObject CAM_NO_VR; 
	public GameObject CAM_VR_left; 
	public GameObject CAM_VR_right; 
	
	private Camera camera_no_vr;
	private StereoController cam_vr_stereo;

	void Start()
	{

		if (!start_manager.VR_MODE) 
		{
			CAM_VR_left.SetActive(false);
			CAM_VR_right.SetActive(false);
			// The stereo controller and the plain camera sit on the same CAM_NO_VR object.
			cam_vr_stereo = CAM_NO_VR.GetComponent<StereoController>();
			cam_vr_stereo.enabled = false;
			camera_no_vr = CAM_NO_VR.GetComponent<Camera>();
			camera_no_vr.enabled = true;
		} 

		// Runs in both modes and removes the whole host GameObject, not just this component.
		Destroy (this.gameObject);
	}

}
