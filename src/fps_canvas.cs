using UnityEngine;
using UnityEngine.UI;

public class fps_canvas : MonoBehaviour {
    float deltaTime = 0.0f;

    int fps;
    Text textfps;


    // Use this for initialization
    void Start () {
        textfps = gameObject.GetComponent<Text>();
    }
	

	// Update is called once per frame
	void Update () {
        // Smooths the frame time, moving a tenth of the way toward each new sample.
        deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
        // Rounds to the nearest whole number; for example, 0.0167 seconds shows as 60.
        fps = Mathf.RoundToInt(1.0f / deltaTime);
        textfps.text = fps.ToString();
    }
}
