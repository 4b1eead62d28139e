/*
 * Fades the attached Image from opaque black to transparent after a delay, then deactivates its
 * object.
 */
using UnityEngine;
using UnityEngine.UI;

public class fade_in_image : MonoBehaviour
{

    Image image;
    public float fadeSpeed = 1.0f;
    Color A = Color.black;
    float trans = 1.0f;
    /// <summary>
    /// Starting at 1 means that with start_fading at 1.5 the fade begins about half a second after
    /// enabling.
    /// </summary>
    float count_trans = 1.0f;
    public float start_fading = 1.5f;

    // Use this for initialization
    void Start()
    {
        A.a = 1f;
        image = GetComponent<Image>();
    }

    // Update is called once per frame
    void Update()
    {
        count_trans += Time.deltaTime;
        A.a = trans;
        image.color = A;

        if (trans > 0 && count_trans > start_fading)
            trans -= fadeSpeed * Time.deltaTime/5;

        if (trans <= 0)
            this.gameObject.SetActive(false);
    }
}
