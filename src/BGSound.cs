/*
 * Keeps one background-music player alive across scene loads and picks its track from the scene
 * and the UI. Awake keeps the first instance and destroys later copies. OnLevelWasLoaded chooses
 * home music for scene 0 and game music for scene 1. Update mutes by the saved Sound setting and
 * swaps to shop music while an object named PlayerSelection exists. Update and OnLevelWasLoaded
 * share the once flag, so the shop and home swaps in Update happen only when PlayerSelection
 * appears or disappears.
 */
using UnityEngine;

public class BGSound : MonoBehaviour
{
    public static BGSound i;
    public AudioClip HomeBG;
    public AudioClip GameBG;
    public AudioClip ShopBG;
    /// <summary>
    /// True while the shop track is playing, so Update calls Play only on the frame PlayerSelection
    /// appears or disappears.
    /// </summary>
    bool once;  
    void Awake()
    {
       if (i == null)
       {
           i = this;
           GameObject.Find("BGSound").GetComponent<AudioSource>().Play();
           DontDestroyOnLoad(gameObject);
       }
       else
       {
            // A copy that comes with a reloaded scene removes itself, so the music is neither
            // doubled nor restarted.
            Destroy(transform.gameObject);  
       }       
    }
    void Update()
    { 
        // Any value other than On mutes the source. This runs every frame, so a settings change
        // takes effect at once.
        if (PlayerPrefs.GetString("Sound") == "On")
        {
            gameObject.GetComponent<AudioSource>().mute = false;            
        }
        else
        {
            gameObject.GetComponent<AudioSource>().mute = true;
        }
        if (GameObject.Find("PlayerSelection")&& !once)
        {
            GetComponent<AudioSource>().clip = ShopBG;
            GetComponent<AudioSource>().Play();
            once = true;
        }
        else if(!GameObject.Find("PlayerSelection")&&once)
        {
            GetComponent<AudioSource>().clip = HomeBG;
            GetComponent<AudioSource>().Play();
            once = false;
        }
    }
    public void ShopScreenSound()
    {
        GetComponent<AudioSource>().clip = ShopBG;
        GetComponent<AudioSource>().Play();
    }
    void OnLevelWasLoaded(int level)
    {
        // Cleared so that a PlayerSelection object in the new scene brings in the shop track
        // again.
        once = false;
        if(level==0)
        {
            print(0);
            GetComponent<AudioSource>().clip = HomeBG;
            GetComponent<AudioSource>().Play();
        }                
        if(level==1)
        {
            GetComponent<AudioSource>().clip = GameBG;
            GetComponent<AudioSource>().Play();
        }        
    }
}
