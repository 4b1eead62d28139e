/*
 * Holding any fire input (Cardboard trigger, left mouse, gamepad axis or the saved key) for over
 * three seconds shows an exit box and a widening bar, and loads MAIN_MENU_VR once the bar's x
 * scale passes 0.84. Releasing the input resets the timer and growth step and hides both objects.
 */
using UnityEngine;
using UnityEngine.UI;

public class exit_cardboard : MonoBehaviour {

    private float exit_card_counter;
    private Transform exit_sprite;
    private float scale_exit;

    public GameObject exit_bar;
    public GameObject exit_box;

    private string fire_joy;

    private KeyCode keycodeResult;

    // Use this for initialization
    void Start()
    {
        exit_sprite = exit_bar.GetComponent<Transform>();

        // Enum.Parse throws if the stored KEY_fire string is not a KeyCode name, so that
        // preference must already hold a valid name.
        keycodeResult = (KeyCode)System.Enum.Parse(typeof(KeyCode), PlayerPrefs.GetString("KEY_fire"));
        fire_joy = PlayerPrefs.GetString("GAMEPAD_fire");

    }

    // Update is called once per frame
    void Update()
    {

        if (Cardboard.SDK.Triggered || Input.GetButton("Mouse 0") || Input.GetAxis(fire_joy) > 0.1f || Input.GetKey(keycodeResult))
        {
            exit_card_counter += Time.deltaTime;

            if (exit_card_counter > 3.0f)
            {
                if (exit_sprite.localScale.x > 0.84f)
                {
                    UnityEngine.SceneManagement.SceneManager.LoadScene("MAIN_MENU_VR");
                }
                exit_box.SetActive(true);
                exit_bar.SetActive(true);
                // The step itself grows each frame, so the bar speeds up: three frames add 0.0001,
                // 0.0002 and 0.0003.
                scale_exit = scale_exit + 0.0001f;
                exit_sprite.localScale = new Vector3(exit_sprite.localScale.x + scale_exit, exit_sprite.localScale.y, exit_sprite.localScale.z);
            }
            else
                exit_sprite.localScale = new Vector3(0.001f, exit_sprite.localScale.y, exit_sprite.localScale.z);
        }
        else
        {
            exit_card_counter = 0;
            scale_exit = 0;
            exit_box.SetActive(false);
            exit_bar.SetActive(false);
        }
    }

}
