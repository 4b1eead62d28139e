/*
 * Keeps a moving average of frame time, moving 10% toward each new frame's duration.
 */
using UnityEngine;

public class fps : MonoBehaviour {

    float deltaTime = 0.0f;



    void Update()
    {
        deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
    }
   
}
