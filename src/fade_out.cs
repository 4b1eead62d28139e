/*
 * Lowers a black sprite's alpha from trans toward zero each frame, and destroys this component
 * once alpha reaches zero, leaving the sprite at its last colour.
 */
using UnityEngine;

public class fade_out : MonoBehaviour {
    public float fadeSpeed = 1.0f;
    public float trans = 1f;
    private float count_trans = 1;
    private SpriteRenderer spriteRenderer;
    private Color A = Color.black;

    // Use this for initialization
    void Start()
    {
        A.a = 1f;
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        Fadein();
    }
    void Fadein()
    {
        count_trans -= Time.deltaTime;
        A.a = trans;

        spriteRenderer.color = A;
        // With fadeSpeed 1, alpha falls 0.2 per second, so a sprite starting at 1 is clear after
        // five seconds.
        trans -= fadeSpeed * Time.deltaTime/5f;
        if (trans <= 0f)
        {
                Destroy(this);
        }
    }
    void Fadeout()
    {
        count_trans += Time.deltaTime;
        A.a = trans;

        spriteRenderer.color = A;
        trans += fadeSpeed * Time.deltaTime/5f;
    }
}
