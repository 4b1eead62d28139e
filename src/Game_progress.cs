/*
 * In Start, copies the inspector's input, level and wave values into static fields and stores each
 * one in PlayerPrefs under INPUT, LEVEL and WAVE, overwriting any values saved earlier.
 */
using UnityEngine;

public class Game_progress : MonoBehaviour
{
    public int Input;
    public static int Input_Type;
    public string text_input;
    public int Level;
    public static int Level_saved;
    public int Wave;
    public static int Wave_saved;


    // Use this for initialization
    void Start()
    {
        Input_Type = Input;
        PlayerPrefs.SetInt("INPUT", Input_Type);

        Level_saved = Level;
        PlayerPrefs.SetInt("LEVEL", Level_saved);

        Wave_saved = Wave;
        PlayerPrefs.SetInt("WAVE", Wave_saved);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
