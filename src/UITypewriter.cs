/*
 * Types out text one character every 0.08 seconds; the story comes from the Text's initial content
 * or from ChangeStory, which restarts typing from empty.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UITypewriter : MonoBehaviour
{
    private Text txt;
    private string story;

    private void Awake()
    {
        txt = GetComponent<Text>();
        story = txt.text;
        txt.text = string.Empty;

        // Started by name so StopCoroutine with the same name can stop it; a 10-character story
        // takes about 0.8 seconds.
        StartCoroutine("PlayText");
    }

    public void ChangeStory(string newStory)
    {
        StopCoroutine("PlayText");
        txt.text = string.Empty;
        story = newStory;
        StartCoroutine("PlayText");
    }

    void Update()
    {
        if (story == txt.text)
        {
        }
    }

    

    IEnumerator PlayText()
    {
        foreach (char c in story)
        {
            txt.text += c;
            yield return new WaitForSeconds(0.08f);
        }
    }


}
