using UnityEngine;

/// <summary>
/// Sets the Animator "active" flag once, when the object starts.
/// </summary>
public class Predator_set_active : MonoBehaviour
{

	// Use this for initialization
	void Start () 
	{
		Animator anim_pred = GetComponent<Animator> ();
		anim_pred.SetBool ("active", true);
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
