/*
 * Scrolls a texture on one material of the attached renderer by adding a constant rate per second
 * to its offset.
 */
using UnityEngine;

public class UV_scroll : MonoBehaviour {
	
	public int materialIndex = 0;
	public Vector2 uvAnimationRate = new Vector2( 1.0f, 0.0f );
	public string textureName = "_MainTex";
	
	Vector2 uvOffset = Vector2.zero;
	
	void LateUpdate() 
	{
		// The offset keeps growing without wrapping, so a rate of (1, 0) moves it one full texture
		// width each second.
		uvOffset += ( uvAnimationRate * Time.deltaTime );
		GetComponent<Renderer>().materials[ materialIndex ].SetTextureOffset( textureName, uvOffset );
	}
}
