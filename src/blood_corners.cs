using UnityEngine;

public class blood_corners : MonoBehaviour {

	private Color A = Color.white;
	SpriteRenderer spriteRenderer;
	// Use this for initialization
	void Start () {
		A.a = 1f;
		spriteRenderer = GetComponent<SpriteRenderer> ();


	}
	
	// Update is called once per frame
	void Update () {
		// While lives_n is below zero this adds a second decrement, doubling the fade rate.
		if (stage_manager.lives_n < 0)
			A.a -= Time.deltaTime * 2f;
		if (A.a > 0f)
			A.a -= Time.deltaTime * 2f;
		else 
			gameObject.SetActive (false);
		
		spriteRenderer.color = A;
	}

	void OnEnable(){

		Start ();
	}

}
