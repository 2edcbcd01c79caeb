/*
 * Runs the home menu. Start re-applies the saved sound and input choices to PlayerPrefs and their
 * toggle objects, makes level 1 and player 0 available, and starts the title animation. The public
 * methods are button handlers that swap which screen objects are active, open store pages or quit.
 * PlayButton may show a popup whose header text and link LinkSetUp chooses. The ex flag keeps
 * Escape from reopening the exit dialog until noButton clears it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Home : MonoBehaviour {

	public GameObject HomeScreen;
	public GameObject LevelScreen;
	public GameObject PlayerScreen ;
	public GameObject ExitScreen ;
	public GameObject PopUpScreen;
	public GameObject SoundOff;
	public GameObject SoundOn ;
	public GameObject TouchS ;
	public GameObject JoyStickS ;

	bool ex;
	int randNo;
	string link;

	// Use this for initialization
	void Start () {

		// GetString returns an empty string for a missing key, so on a first launch sound defaults
		// to "On".
		if(PlayerPrefs.GetString("Sound") == string.Empty)
			PlayerPrefs . SetString("Sound","On");

		// SoundOffButton saves "On" and SoundOnButton saves "Off", so calling the one that matches
		// the saved value re-saves it and shows the right toggle.
		if(PlayerPrefs.GetString("Sound") == "On")
			SoundOffButton();
		else
			SoundOnButton();

		// A missing key reads as 0, so joystick is the default; each handler saves its mode and
		// shows the button for the other mode.
		if(PlayerPrefs.GetInt("PlayerInputControll") == 0)
			JoyStickController();
		else
			TouchScreenController();

		// Levels count from 1, so an unset value of 0 becomes 1.
		if(PlayerPrefs.GetInt("CurrentLevel") == 0)
			PlayerPrefs.SetInt("CurrentLevel",1);

		PlayerPrefs.SetString("UnlockLevel1","Unlock");
		PlayerPrefs.SetInt("Lock0",1);


		StartCoroutine("startAnimation");
	}

	public void TouchScreenController()
	{
		PlayerPrefs . SetInt("PlayerInputControll",1);
		JoyStickS.SetActive(true);
		TouchS.SetActive(false);
	}

	public void JoyStickController()
	{
		PlayerPrefs . SetInt("PlayerInputControll",0);
		JoyStickS.SetActive(false);
		TouchS.SetActive(true);
	}

	public void SoundOffButton()
	{
		PlayerPrefs.SetString("Sound","On");
		SoundOff.SetActive(false);
		SoundOn.SetActive(true);
	}

	public void SoundOnButton()
	{
		PlayerPrefs.SetString("Sound","Off");
		SoundOff.SetActive(true);
		SoundOn.SetActive(false);
	}

	/// <summary>
	/// The looping clip starts 2 seconds after the intro clip, whatever the intro clip's actual
	/// length.
	/// </summary>
	IEnumerator startAnimation()
	{
		GameObject.Find("Home/Background/UI").GetComponent<Animation>().Play("HomeScreen");
		yield return new WaitForSeconds(2f);
		GameObject.Find("Home/Background/UI").GetComponent<Animation>().Play("HomeScreenLoop");
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape) && !ex)
		{
			ExitScreen . SetActive(true);
			ex = true;
		}
	}


	public void RestoreButton(int No)
	{

	}
	
	public void PlayButton()
	{
		// Integer Random.Range excludes its upper bound, so no is 0, 1 or 2. The popup appears on
		// about one press in three; otherwise the player screen opens directly.
		int no = Random.Range(0,3);
		if(no == 0)
		{
			PopUpScreen.SetActive(true);
			LinkSetUp();
		}
		else
		{
			HomeScreen . SetActive(false);
			PlayerScreen.SetActive(true);
		}
	}

	/// <summary>
	/// Refreshes the level lock icons if a Level object exists and plays the Play button's click
	/// clip. After 0.5 seconds it swaps the home screen for the level screen.
	/// </summary>
	IEnumerator WaitPlay()
	{
		if(GameObject.Find("Level"))
			GameObject . Find("Level").GetComponent<LevelSelection>().ManageLevel();

		GameObject.Find("Play").GetComponent<Animation>().Play("ButtonClick");
		yield return new WaitForSeconds(0.5f);
		HomeScreen . SetActive(false);
		LevelScreen . SetActive(true);
	}

	public void PlayerButton()
	{
		HomeScreen . SetActive(false);
		PlayerScreen.SetActive(true);
	}

	public void yesButton()
	{
		Application.Quit();
	}

	public void noButton()
	{
		ex = false;
		ExitScreen . SetActive(false);
	}

	public void MenuButton1()
	{
		// The float comparison is exact: only an x of -250 plays SlideMenu, and any other position
		// plays SlideMenu1.
		if(GameObject.Find("MenuBG").GetComponent<RectTransform>().anchoredPosition3D.x == -250f)
			GameObject.Find("MenuBG").GetComponent<Animation>().Play("SlideMenu");
		else
			GameObject.Find("MenuBG").GetComponent<Animation>().Play("SlideMenu1");
	}

	public void RateButton()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.daltevex.warofalien");
	}

	public void MoreButton()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Belrinia%20fun%20Games&hl=en");
	}

	public void PopupYesButton()
	{
		Application.OpenURL(link);
	}

	public void PopupNoButton()
	{
		PopUpScreen.SetActive(false);
		HomeScreen . SetActive(false);
		PlayerScreen.SetActive(true);
	}

	void LinkSetUp()
	{
		// randNo comes from Random.Range(1,4), so it is 1, 2 or 3. The chosen case writes the
		// popup header and stores the link that PopupYesButton opens.
		randNo = Random.Range(1,4);
		switch(randNo)
		{
		case 1:GameObject . Find ("GamePopUp/Header/Text").GetComponent <Text>().text = "CHECK OUT GO STEP UP?";
			link = "https://play.google.com/store/apps/details?id=com.daltevex.gostepup";
			break;
		case 2:GameObject . Find ("GamePopUp/Header/Text").GetComponent <Text>().text = "CHECK OUT SKY BURGER MANIA?";
			link = "https://play.google.com/store/apps/details?id=com.daltevex.skylimitburger";
			break;
		case 3:GameObject . Find ("GamePopUp/Header/Text").GetComponent <Text>().text = "CHECK OUT YUMMY BURGER MANIA?";
			link = "https://play.google.com/store/apps/details?id=com.daltevex.yummyburger";
			break;
		case 4:GameObject . Find ("GamePopUp/Header/Text").GetComponent <Text>().text = "CHECK OUT STUNNING SQUARE?";
			link = "https://play.google.com/store/apps/details?id=com.daltevex.StunningSquare";
			break;
		case 5:GameObject . Find ("GamePopUp/Header/Text").GetComponent <Text>().text = "CHECK OUT DASH ON BRICKS?";
			link = "https://play.google.com/store/apps/details?id=com.daltevex.dashonbricks";
			break;
		case 6:GameObject . Find ("GamePopUp/Header/Text").GetComponent <Text>().text = "CHECK OUT TWO ROCKET RACE ?";
			link = "https://play.google.com/store/apps/details?id=com.daltevex.tworocketrace";
			break;
		}
	}
}
