/*
 * Pause panel buttons. Resume shows the game UI again, hides the panel, clears GameController's
 * IsPause and restores time. Home and replay load a scene and reset the time scale.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseMenuScript : MonoBehaviour
{

    public GameObject GameUI;
    // Use this for initialization
    void Awake()
    {
       
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnResumeButtonClick()
    { 
        GameUI.SetActive(true);
        gameObject.SetActive(false);
        GameObject.Find("Script").GetComponent<GameController>().IsPause = false;
        Time.timeScale = 1;
    }

    public void OnHomeButtonClick()
    {
        SceneManager.LoadScene("Home");
        Time.timeScale = 1;
    }
    public void OnReplayButtonClick()
    {
       
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        Time.timeScale = 1;
    }
}
