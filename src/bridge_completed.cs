/*
 * Counts elapsed seconds each frame and, once bridge_completed_time has passed, calls Fadeout
 * every frame to raise the sprite's alpha from trans while lowering the sfx and waterfall volumes
 * by a third of the frame time.
 */
using UnityEngine;

public class bridge_completed : MonoBehaviour {

	private Color A = Color.black;
	public SpriteRenderer spriteRenderer;
	public float trans = 1f;
	private float count_trans = 1f;
	public float fadeSpeed = 1f;
	public AudioSource sfx;
	private float sfx_maxvol = 0.2f;
	public AudioSource waterfall;
	private float waterfall_maxvol = 0.7f;
	public float bridge_completed_time = 40f;

	private float bridge_counter;

	// Use this for initialization
	void Start () {

		A.a  = 1f;
	}
	
	// Update is called once per frame
	void Update () {
		bridge_counter += Time.deltaTime;

		// With the default 40, fading starts on the first frame after 40 seconds and continues
		// every frame after that, since bridge_counter is never reset.
		if (bridge_counter > bridge_completed_time) {
			Fadeout ();
		}

	
	}

	void Fadein(){

		count_trans += Time.deltaTime;
		A.a = trans;
		spriteRenderer.color = A;
		trans -= fadeSpeed * Time.deltaTime/5f;	
		if (sfx.volume < sfx_maxvol)
			sfx.volume += Time.deltaTime/3f;

		if (waterfall.volume < waterfall_maxvol)
			waterfall.volume += Time.deltaTime/3f;

		}



	void Fadeout(){

		count_trans += Time.deltaTime;
		A.a = trans;
		spriteRenderer.color = A;
		trans += fadeSpeed * Time.deltaTime;
		if (sfx.volume > 0)
			sfx.volume -= Time.deltaTime/3f;
		
		if (waterfall.volume > 0)
			waterfall.volume -= Time.deltaTime/3f;
	}



}
