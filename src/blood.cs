using UnityEngine;

public class blood : MonoBehaviour {

	private Color A = Color.white;
	SpriteRenderer spriteRenderer;

	// Use this for initialization
	void Start () {
		A.a = 1f;
		spriteRenderer = GetComponent<SpriteRenderer> ();
	}
	
	// Update is called once per frame
	void Update () {
	
		// Alpha drops 3 per second, so a full splash fades in about a third of a second before the
		// object switches itself off.
		if (A.a >= 0)
			A.a -= Time.deltaTime * 3f;
		else 
			gameObject.SetActive (false);
		
		spriteRenderer.color = A;
	}

	void OnEnable(){
		
		// Re-running Start on each enable resets alpha to 1, so a pooled splash fades again when
		// reused.
		Start ();
	}
}
