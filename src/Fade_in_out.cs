using UnityEngine;

/// <summary>
/// Full-screen texture fade; clears itself at scene start, and EndScene must be called every frame
/// to reach black.
/// </summary>
public class Fade_in_out : MonoBehaviour {
	public float fadeSpeed = 1.5f;

	private bool sceneStarting = true;


	void Awake ()
	{
		// Stretches the texture to cover the whole screen.
		GetComponent<GUITexture> ().pixelInset = new Rect(0f, 0f, Screen.width, Screen.height);
	}
	
	
	void Update ()
	{
        if (sceneStarting)
			StartScene();
	}
	
	
	void FadeToClear ()
	{
		// Lerp the colour of the texture between itself and transparent.
		GetComponent<GUITexture> ().color = Color.Lerp(GetComponent<GUITexture> ().color, Color.clear, fadeSpeed * Time.deltaTime);

	}
	
	
	void FadeToBlack ()
	{
		// Lerp the colour of the texture between itself and black.
		GetComponent<GUITexture> ().color = Color.Lerp(GetComponent<GUITexture> ().color, Color.black, fadeSpeed * Time.deltaTime);

	}
	
	
	void StartScene ()
	{
		// Fade the texture to clear.
		FadeToClear();
		
		// A lerp only approaches zero, so below 0.05 it is snapped to clear and the texture is
		// switched off.
		if (GetComponent<GUITexture> ().color.a <= 0.05f)
		{
			GetComponent<GUITexture> ().color = Color.clear;
			GetComponent<GUITexture> ().enabled = false;
			sceneStarting = false;
		}
	}
	
	
	public void EndScene()
	{
		// Make sure the texture is enabled.
		GetComponent<GUITexture> ().enabled = true;
		
		// Start fading towards black.
		FadeToBlack();
	}
}
