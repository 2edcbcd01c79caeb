/*
 * Shows the game-over panel after the player dies, saves a per-level best score and offers restart
 * or home. HighScore takes the score and starts WaitForGameOver. After one second that coroutine
 * plays sounds, swaps GameUI for the panel, stores the best score under Level plus the level
 * number and fills the texts. After another second it freezes time and asks FullAds to show an ad.
 * RestartGame and HomeButton put timeScale back to 1 before loading a scene.
 */
using UnityEngine;
using System.Collections;

public class GameOverScript : MonoBehaviour {
    public GameObject GameUI,Panel;
    int sco;
    public bool restart;
    int levelNo;
    void Start()
    {

    }
    public void HighScore(int score)
    {
        levelNo = PlayerPrefs.GetInt("CurrentLevel");
        sco = score;
        StartCoroutine("WaitForGameOver");        
    }
    IEnumerator WaitForGameOver()
    {
        yield return new WaitForSeconds(1f);
        GameObject.Find("PlayerDestroySound").GetComponent<ClickSound>().Audioplay();
        Panel.SetActive(true);
        GameUI.SetActive(false);
        GameObject.Find("GameOverSound").GetComponent<ClickSound>().Audioplay();
        // Best scores are kept per level, for example under the key Level3; an equal score is not
        // written.
        if(sco>PlayerPrefs.GetInt("Level"+levelNo))
        {
            PlayerPrefs.SetInt("Level"+levelNo, sco);
        }
        GameObject.Find("GameOver/BG/box/Score").GetComponent<UnityEngine.UI.Text>().text = "" + sco;
        GameObject.Find("GameOver/BG/box/Coin").GetComponent<UnityEngine.UI.Text>().text = "" + PlayerPrefs.GetInt("TotalCoins");
        GameObject.Find("GameOver/BG/box/Best").GetComponent<UnityEngine.UI.Text>().text = "" + PlayerPrefs.GetInt("Level" + levelNo);
        yield return new WaitForSeconds(1f);
        // Time is stopped only after the last wait, since WaitForSeconds uses scaled time and
        // would never finish at timeScale 0.
        Time.timeScale = 0;
        GameObject.Find("FullAd").GetComponent<FullAds>().ShowAds();
    }
	void Update ()
    {
	
	}
    public void RestartGame()
    {
        restart = true;
        Time.timeScale = 1;
        Resources.UnloadUnusedAssets();
        UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }
    public void HomeButton()
    {
        restart = true;
        Time.timeScale = 1;
        Resources.UnloadUnusedAssets();
        UnityEngine.SceneManagement.SceneManager.LoadScene("Home");
    }
}
