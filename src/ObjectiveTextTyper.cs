/*
 * Reveals a Text component's starting string one character at a time, playing a clip as letters
 * appear. Start captures the text and makes sure an AudioSource exists, then runs the typing
 * coroutine.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class ObjectiveTextTyper : MonoBehaviour
{
    private Text textComp;
    private string whatText;
    public float letterSpeed = 0.05f;

    private AudioSource source;
    public AudioClip clip;

    void Start()
    {
        textComp = GetComponent<Text>();
        //Sounds...
        //Checking if present 
        if (GetComponent<AudioSource>() != null)
        {
            source = GetComponent<AudioSource>();
        }
        //If Not Then....
        else {
            gameObject.AddComponent<AudioSource>();
            source = GetComponent<AudioSource>();
        }
        whatText = textComp.text;
        StartCoroutine(TypeText());
    }

    IEnumerator TypeText()
    {
        textComp.text = string.Empty;
        foreach (char letter in whatText.ToCharArray())
        {
            //Sounds...
            if (!source.isPlaying)
            {
                source.PlayOneShot(clip);
            }
            textComp.text += letter;
            // Each letter waits letterSpeed seconds, so at 0.05 a 40-character string takes about
            // 2 seconds to appear.
            yield return new WaitForSeconds(letterSpeed);
        }
    }
}
