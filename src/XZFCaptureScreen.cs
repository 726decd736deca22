/*
 * Keeps one object alive across scenes that saves numbered screenshots when A is pressed, and sets
 * Time.timeScale to 0 on P and back to 1 on O.
 */
using UnityEngine;

public class XZFCaptureScreen : MonoBehaviour
{
    public int startIndex;

    void Awake()
    {
        // If Find returns another object with this name, this copy is a duplicate and destroys
        // itself.
        if (GameObject.Find(gameObject.name) != gameObject)
        {
            Destroy(gameObject);
            return;
        }

        DontDestroyOnLoad(gameObject);
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.A))
        {
            int index = PlayerPrefs.GetInt("jietu", 0);
            ScreenCapture.CaptureScreenshot("截图" + index + ".png");
            print("截图" + index);
            PlayerPrefs.SetInt("jietu", index + 1);
        }

        if(Input.GetKeyDown(KeyCode.P))
        {
            Time.timeScale = 0;
        }
        if(Input.GetKeyDown(KeyCode.O))
        {
            Time.timeScale = 1;
        }
    }
}
