/*
 * Plays a one-shot sound on request and keeps its AudioSource muted whenever the saved Sound
 * setting is not On.
 */
using UnityEngine;

public class ClickSound : MonoBehaviour {


    void Awake()
    {
        // A Sound key that was never written reads as empty, so the first run stores On as the
        // default.
        if (PlayerPrefs.GetString("Sound") == "")
        {
            PlayerPrefs.SetString("Sound", "On");
        }
    }
    void Update()
    {
        if (PlayerPrefs.GetString("Sound") == "On")
        {
            gameObject.GetComponent<AudioSource>().mute = false;
        }
        else
        {
            gameObject.GetComponent<AudioSource>().mute = true;
        }
    }
    public void Audioplay()
    {
        gameObject.GetComponent<AudioSource>().Play();
    }
}
