/*
 * Draws a smoothed frames-per-second count on screen with IMGUI, sizing the label from the screen
 * height read once in Start.
 */
using UnityEngine;

public class FPSDisplay : MonoBehaviour
{
    float deltaTime = 0.0f;

    int w, h, sizef;

    

    int fps;
    void Start()
    {
        w = Screen.width;
        h = Screen.height;
        // A 1080-pixel-high screen gives font size 43 here and, after the next line, a label
        // height of 21.
        sizef = h * 2 / 50;
        
        h = h * 2 / 100;
    }

    void Update()
    {
        // Each frame moves the estimate 10% toward the latest frame time, which damps flicker in
        // the shown number.
        deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
    }

    void OnGUI()
    {
        GUIStyle style = new GUIStyle();

        Rect rect = new Rect(80, 80, w, h);
        style.alignment = TextAnchor.UpperLeft;
        style.fontSize = sizef;
        style.normal.textColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);

        fps = Mathf.FloorToInt(1.0f / deltaTime);
        string text = fps.ToString();
        GUI.Label(rect, text, style);
    }
}
