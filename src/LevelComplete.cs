/*
 * Runs the end-of-level sequence as one timed coroutine. After a short delay it marks the player
 * as finished and swaps the gameplay UI for the results panel. It then plays a sound, saves the
 * best score, unlocks the next level and records progress. Last, it reveals three stars one at a
 * time and shows a full-screen ad. The level number comes from PlayerPrefs "CurrentLevel" in
 * Start. The button handlers reset the time scale and reload a scene, and two of them advance
 * "CurrentLevel" first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class LevelComplete : MonoBehaviour {

    public GameObject level;
    public GameObject Player;
    public GameObject GameUI;
    public Sprite star1;
    public Sprite star2;
    /// <summary>
    /// Starts at 1 in Start and gains up to two more from health and crashes, so it ends between 1
    /// and 3.
    /// </summary>
    private int starCount;
    private PlayerScript player;
    int levelNo;
    // Use this for initialization
    void Start () {
        // Read once here; each scene load runs Start again and picks up any value NextLevel or
        // HomeButton stored.
        levelNo = PlayerPrefs.GetInt("CurrentLevel");
        starCount = 1;
        player = Player.GetComponent<PlayerScript>();
    }
	
	// Update is called once per frame
	void Update () {
		
	}
   
    public void LevelCompleteScreen() //When player finnish the level this method are involked.
    {
        StartCoroutine("WaitForAnimation");
    }
    IEnumerator WaitForAnimation()
    {
        yield return new WaitForSeconds(1);
        // Find returns null when no active object is named Player1. Only this block is skipped
        // then; the panel, unlocks and stars still run.
        if (GameObject.Find("Player1"))
        {
            GameObject.Find("Player1").GetComponent<PlayerScript>().levelComplete = true;
            GameObject.Find("UI/UpperSide/Completed").GetComponent<Text>().enabled = true;
        }
         yield return new WaitForSeconds(0.5f);
        level.SetActive(true);
        GameUI.SetActive(false);
      
        yield return new WaitForSeconds(1);
        GameObject.Find("LevelCompleteSound").GetComponent<ClickSound>().Audioplay();

        if (GameObject.Find("Player1"))
        {
            // Best score is kept under "Level"+levelNo, and GetInt gives 0 when it is unset.
            // Example: levelNo 3, score 120, stored 90, so "Level3" becomes 120.
            if (player.score > PlayerPrefs.GetInt("Level" + levelNo)) //Save highest score.
            {
                PlayerPrefs.SetInt("Level" + levelNo, player.score);
            }

            GameObject.Find("LevelComplet/BG/box/Score").GetComponent<Text>().text = "" + player.score;
            GameObject.Find("LevelComplet/BG/box/Coin").GetComponent<Text>().text = "" + PlayerPrefs.GetInt("TotalCoins");
            GameObject.Find("LevelComplet/BG/box/Best").GetComponent<Text>().text = "" + PlayerPrefs.GetInt("Level" + levelNo);
            // Once inactive, Player1 can no longer be found by name, but the Player field still
            // holds it for the star checks below.
            GameObject.Find("Player1").SetActive(false);
        }
        // Example: levelNo 3 writes "UnlockLevel4".
        PlayerPrefs.SetString("UnlockLevel" + (levelNo + 1), "Unlock"); //FOR UNLOCK NEXT LEVEL
        if (levelNo > PlayerPrefs.GetInt("TotalLevelCompleted")) //Save highest level completed.
        {
            PlayerPrefs.SetInt("TotalLevelCompleted", levelNo);
        }

        //If player's remaining health is greater than 0.5f, player gets one more star.
        if (Player.GetComponent<PlayerScript>().playerHealth > 0.5f && Player)
            { starCount += 1; }
        //If player isn't crash more than 2 times, player gets one more star.
        if (Player.GetComponent<PlayerScript>().crash <= 2)
            { starCount += 1; }

         // Every pass animates a slot every 0.5 s: slots below starCount get star1, the rest
         // star2; starCount 2 fills Star1 and Star2 with star1.
         for (int i = 0; i < 3; i++)
        {
            yield return new WaitForSeconds(0.5f);
    
            if (i < starCount)
            {
                GameObject.Find("LevelComplet/BG/box/Star" + (i + 1)).GetComponent<Image>().sprite = star1;
            }
            else
            {
                GameObject.Find("LevelComplet/BG/box/Star" + (i + 1)).GetComponent<Image>().sprite = star2;
            }
            GameObject.Find("LevelComplet/BG/box/Star" + (i + 1)).GetComponent<Animation>().Play();
        }
        // Overwritten on each completion, so a lower result replaces a higher one.
        PlayerPrefs.SetInt("Star"+levelNo, starCount);
        yield return new WaitForSeconds(0.5f);

        GameObject.Find("FullAd").GetComponent<FullAds>().ShowAds();
        
        

    }
    //When player tap on restart button
    public void RestartGame()
    {      
        // Time.timeScale is global and survives scene loads, so it is set back to 1 before
        // reloading.
        Time.timeScale = 1;
        Resources.UnloadUnusedAssets();
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
     
    }
    //When player tap on Next Level Button
    public void NextLevel()
    {
        Time.timeScale = 1;
        // The next level is the same scene reloaded with a higher "CurrentLevel", which Start
        // reads.
        PlayerPrefs.SetInt("CurrentLevel", PlayerPrefs.GetInt("CurrentLevel") + 1);     
        Resources.UnloadUnusedAssets();
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
 
    }
    //When player tap on Home button
    public void HomeButton()
    {
        Time.timeScale = 1;
        PlayerPrefs.SetInt("CurrentLevel", PlayerPrefs.GetInt("CurrentLevel") + 1);
        Resources.UnloadUnusedAssets();
        SceneManager.LoadScene("Home");
    }
}
