/*
 * Shows timed subtitles on the Text component of its own object. A running timer is rounded up to
 * whole seconds and compared with each phrase's trigger second. On a match the phrase is shown and
 * its alpha rises by 2 per second; two seconds before the next phrase's trigger the alpha falls
 * again.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class subtitles_intro : MonoBehaviour
{

    Text texto;

    public List<string> frases;
    public List<int> frase_trigger;

    int subtitle_counter;

    float sub_counter;

    float text_alpha;

    void Start()
    {
        texto = this.gameObject.GetComponent<Text>();


    }


    void Update()
    {


        sub_counter = sub_counter + Time.deltaTime;
        // CeilToInt turns 2.3 seconds into 3, so a phrase with trigger 3 matches from just after 2
        // seconds up to 3 seconds.
        subtitle_counter = Mathf.CeilToInt(sub_counter);



        texto.color = new Color(1f, 1f, 1f, text_alpha);



        // frase_trigger needs as many entries as frases; the last phrase has no next trigger to
        // fade out before.
        for (int i = 0; i < frases.Count; i++)
        {
            if (subtitle_counter == frase_trigger[i])
            {
                texto.text = frases[i];
                text_alpha = text_alpha + Time.deltaTime * 2f;
            }

            if (i + 1 < frases.Count && subtitle_counter == frase_trigger[i + 1] - 2)
            {
                text_alpha = text_alpha - Time.deltaTime * 2f;
            }
        }





    }

    void FadeInSub()
    {



    }

    void FadeOutSub()
    {


    }
}
