/*
 * Reveals a Text component's starting content one character at a time. Awake saves and clears the
 * text, then starts the coroutine by name.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
public class TyperWriter : MonoBehaviour
{
    Text txt;
    string story;
    public float textTimer;

    void Awake()
    {
        txt = gameObject.GetComponent<Text>();
        story = txt.text;
        txt.text = string.Empty;
        StartCoroutine("PlayText");

    }

    IEnumerator PlayText()
    {
        // Appends a character, then waits textTimer seconds. With two characters at 0.1, the first
        // shows at once and both after 0.1 seconds.
        foreach (char c in story)
        {
            txt.text += c;
			yield return new WaitForSeconds(textTimer);
        }
    }
}
