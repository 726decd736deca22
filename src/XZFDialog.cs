/*
 * Runs a typewriter-style dialog. StartDialog loads a text resource from the Dialog folder, splits
 * it into lines and types the first one letter by letter. NextSentence moves to the next line;
 * after the last line, or on SkipDialog, the panel hides and dialogOverEvent fires.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class XZFDialog : MonoBehaviour
{
    public static XZFDialog Instance;
    public Text textDisplay;
    public string[] sentences;
    private int index;
    public GameObject dialog;
    public float typingSpeed = 0.02f;

    [HideInInspector] public UnityEvent dialogOverEvent;

    void Awake()
    {
        Instance = this;
        dialogOverEvent = new UnityEvent();
    }
    IEnumerator Type()
    {
        //播放声音
        AudioManager.Instance.PlaySound(AudioManager.Instance.button);

        foreach (char letter in sentences[index])
        {
            textDisplay.text += letter;
            yield return new WaitForSeconds(typingSpeed);
        }

    }
    public void NextSentence()
    {
        // Stopping the running coroutine first keeps a half-typed line from adding letters to the
        // next one.
        StopAllCoroutines();

        // With 3 lines, index 0 and 1 advance, and at index 2 the dialog closes.
        if (index < sentences.Length - 1)
        {
            index++;
            textDisplay.text = "";
            StartCoroutine(Type());
        }
        else
        {
            dialog.SetActive(false);
            if (dialogOverEvent != null)
            {
                dialogOverEvent.Invoke();
            }
        }
    }
    public void StartDialog(string dialogName)
    {
        StopAllCoroutines();

        index = 0;
        textDisplay.text = "";
        dialog.SetActive(true);
        sentences = Resources.Load<TextAsset>("Dialog/" + dialogName).text.Split('\n');
        StartCoroutine(Type());
    }
    public void SkipDialog()
    {
        StopAllCoroutines();

        dialog.SetActive(false);
        if (dialogOverEvent != null)
        {
            dialogOverEvent.Invoke();
        }
    }
}
