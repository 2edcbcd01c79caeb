/*
 * Shows the 20-level grid from PlayerPrefs and starts the Game scene. ManageLevel reads each
 * UnlockLevelN and StarN key to switch lock and star images. SelectLevel loads an unlocked level
 * or opens BuyDialog, and PlayButton jumps to the level after the saved completed count.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelSelection : MonoBehaviour {

	public GameObject HomeScreen;
	public GameObject LevelScreen ;
	public GameObject PlayerScreen;
	public GameObject BuyDialog ;

	bool once,ex;
	int currentLevel,star,totolLevelCompleted,levelToBuy;

	// Use this for initialization
	void Start () {
		currentLevel = PlayerPrefs.GetInt("CurrentLevel");
		// This is one past the completed count, e.g. 4 completed gives 5, which is the level
		// PlayButton starts.
		totolLevelCompleted = PlayerPrefs.GetInt("TotalLevelCompleted") + 1;

		if(currentLevel > 20)
			currentLevel = 20;

		ManageLevel();
	}

	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
			BackButton();
	}

	public void ManageLevel()
	{
		for(int i=1;i<=20;i++)
		{
			if(PlayerPrefs.GetString("UnlockLevel"+i) == "Unlock")
			{
				star = PlayerPrefs . GetInt("Star" + i);
				showStar(star,i);
				if(GameObject.Find("Level/bg/Level"+i+"/lock"))
					GameObject.Find("Level/bg/Level"+i+"/lock").GetComponent<Image>().enabled = false;
			}
			else{
				GameObject.Find("Level/bg/Level"+i+"/lock").GetComponent<Image>().enabled = true;
			}

		}
	}

	void showStar(int value,int levelNo)
	{
		// Enables star1 through starN, so a saved 0 enables none; this method never hides a star.
		for(int i=1;i<=value;i++)
			GameObject.Find("Level/bg/Level"+levelNo+"/star"+i).GetComponent<Image>().enabled = true;
	}

	public void BackButton()
	{
		PlayerScreen . SetActive(true);		
		LevelScreen.SetActive(false);
	}

	public void SelectLevel(int levelNo)
	{
		if(PlayerPrefs . GetString("UnlockLevel"+levelNo) == "Unlock")
		{
			// The chosen number is saved as CurrentLevel before the Game scene loads.
			PlayerPrefs . SetInt("CurrentLevel",levelNo);
			SceneManager.LoadScene("Game");
		}
		else
			BuyDialog.SetActive(true);
	}

	public void BuyLevelButton()
	{
	}

	public void SuccessfulBuy()
	{
	}

	public void PlayButton()
	{
		PlayerPrefs . SetInt("CurrentLevel",totolLevelCompleted);		
		SceneManager.LoadScene("Game");
	}
}
