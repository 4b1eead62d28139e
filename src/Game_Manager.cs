/*
 * Copies the inspector's input value into the static Input_Type when Start runs.
 */
using UnityEngine;

public class Game_Manager : MonoBehaviour {
    public int input;
    public static int Input_Type;
    public string text;

     
    void Start()
    {
        Input_Type = input;
    }
}
