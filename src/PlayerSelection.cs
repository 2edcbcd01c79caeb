/*
 * A horizontal carousel for choosing a player character. Start restores the saved index into count
 * and places the neighbouring entries at -300, 0 and 300. NextButton and PrevButton change count
 * and set next or prev, and Update then slides the visible entries 300 units over lerpTime. Lock
 * icons and unlock prices come from LockN keys, UnlockPlayer marks the shown player unlocked, and
 * Play saves count as Player before loading the Game scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class PlayerSelection : MonoBehaviour {

	/// <summary>
	/// Characters in order; index 0 is shown as PLAYER 1.
	/// </summary>
	public GameObject[] Player;
	public GameObject Dialog;
	public GameObject UnLockDialog ;

	int count,coins,max;
	float lerpTime = 0.15f;
	float lerpPosition;
	bool DownSide,UpSide,escape,loadOnce,next,prev;

	// Use this for initialization
	void Start () {
		GameObject.Find("BGSound").GetComponent<BGSound>().ShopScreenSound();
		max = Player.Length;
		coins = PlayerPrefs . GetInt("TotalCoins");
		count = PlayerPrefs.GetInt("Player");
		GameObject.Find("PlayerSelection/bg/Coins/Text").GetComponent<Text>().text = string.Empty + coins;
		GameObject.Find("PlayerSelection/bg/PlayerNo").GetComponent<Text>().text = "PLAYER " + (count + 1);
		CheckForAvailability();
		// Only neighbours that exist are placed, so index 0 has nothing on its left and the last
		// entry has nothing on its right.
		if((count - 1) >= 0)
		Player[count - 1].GetComponent<RectTransform>().anchoredPosition3D = new Vector3(-300f,0f,0f);
		Player[count].GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0f,0f,0f);
		if((count + 1) < max)
		Player[count + 1].GetComponent<RectTransform>().anchoredPosition3D = new Vector3(300f,0f,0f);
	}

	public void CheckForAvailability()
	{
		// The loop starts at 1, so Player0 never gets a lock icon. A missing LockN key reads 0 and
		// counts as locked.
		for(int i=1;i<max;i++)
		{
			if(PlayerPrefs.GetInt("Lock" + i) == 0)
			{
				GameObject.Find("PlayerSelection/bg/Player"+i+"/Lock").GetComponent<Image>().enabled = true;
			}
			else{
				GameObject.Find("PlayerSelection/bg/Player"+i+"/Lock").GetComponent<Image>().enabled = false;
			}
		}
	}
	
	void Update ()
	{
		if(next && !prev)
		{
			// lerpPosition reaches 1 after 0.15 s, about 9 frames at 60 fps adding roughly 0.11
			// each. Vector3.Lerp clamps beyond 1, so the flags can stay set and the positions
			// simply hold.
			lerpPosition += (Time.deltaTime / lerpTime);
			// After Next, count already points at the incoming character, so count-1 is the
			// outgoing one sliding left.
			Player[count - 1].GetComponent<RectTransform>().anchoredPosition3D = Vector3.Lerp(new Vector3(0f,0f,0f),new Vector3(-300f,0f,0f),lerpPosition);
			Player[count].GetComponent<RectTransform>().anchoredPosition3D = Vector3.Lerp(new Vector3(300f,0f,0f),new Vector3(0f,0f,0f),lerpPosition);
			if((count - 2) >= 0)
			Player[count - 2].GetComponent<RectTransform>().anchoredPosition3D = Vector3.Lerp(new Vector3(-300f,0f,0f),new Vector3(-600f,0f,0f),lerpPosition);
			if((count + 1) < max)
			Player[count + 1].GetComponent<RectTransform>().anchoredPosition3D = Vector3.Lerp(new Vector3(600f,0f,0f),new Vector3(300f,0f,0f),lerpPosition);
			
		}
		
		if(!next && prev)
		{
			lerpPosition += (Time.deltaTime / lerpTime);
			// After Prev, count is the incoming entry from the left and count+1 is the outgoing
			// one sliding right. count+1 always exists because count was just decremented.
			Player[count].GetComponent<RectTransform>().anchoredPosition3D = Vector3.Lerp(new Vector3(-300f,0f,0f),new Vector3(0f,0f,0f),lerpPosition);
			Player[count + 1].GetComponent<RectTransform>().anchoredPosition3D = Vector3.Lerp(new Vector3(0f,0f,0f),new Vector3(300f,0f,0f),lerpPosition);
			if((count + 2) < max)
			Player[count + 2].GetComponent<RectTransform>().anchoredPosition3D = Vector3.Lerp(new Vector3(300f,0f,0f),new Vector3(600f,0f,0f),lerpPosition);
			if((count - 1) >= 0)
			Player[count - 1].GetComponent<RectTransform>().anchoredPosition3D = Vector3.Lerp(new Vector3(-600f,0f,0f),new Vector3(-300f,0f,0f),lerpPosition);
			
		}
	}
	
	public void NextButton()
	{
		// Stops at the last index, so count stays inside Player.
		if(count < (max - 1))
		{
			count++;
			next = true;
			prev = false;
			lerpPosition = 0f;
			lerpTime = 0.15f;
			StartCoroutine("WaitForNext");
			if(PlayerPrefs.GetInt("Lock" + count) == 0)
			{
				// The price is the index times 100, e.g. the fourth player (count 3) shows 300.
				GameObject.Find("PlayerSelection/bg/Text").GetComponent<Text>().text = string.Empty + (count * 100) + " To UNLOCK PLAYER";
			}
			else
				GameObject.Find("PlayerSelection/bg/Text").GetComponent<Text>().text = string.Empty;
			
			GameObject.Find("PlayerSelection/bg/PlayerNo").GetComponent<Text>().text = "PLAYER " + (count + 1);
		}
	}
	
	public void PrevButton()
	{
		if(count > 0)
		{
			count--;
			next = false;
			prev = true;
			lerpPosition = 0f;
			lerpTime = 0.15f;
			StartCoroutine("WaitForPrev");
			
			if(PlayerPrefs.GetInt("Lock" + count) == 0)
			{
				GameObject.Find("PlayerSelection/bg/Text").GetComponent<Text>().text = string.Empty + (count * 100) + " To UNLOCK PLAYER";
			}
			else
				GameObject.Find("PlayerSelection/bg/Text").GetComponent<Text>().text = string.Empty;
			
			GameObject.Find("PlayerSelection/bg/PlayerNo").GetComponent<Text>().text = "PLAYER " + (count + 1);
		}
	}
	
	/// <summary>
	/// Disables Next for 0.15 s, the same as lerpTime, so a slide cannot be restarted midway.
	/// WaitForPrev does the same for Prev.
	/// </summary>
	IEnumerator WaitForNext()
	{
		GameObject.Find("Next").GetComponent<Button>().interactable = false;
		yield return new WaitForSeconds(.15f);
		GameObject.Find("Next").GetComponent<Button>().interactable = true;
	}
	
	IEnumerator WaitForPrev()
	{
		GameObject.Find("Prev").GetComponent<Button>().interactable = false;
		yield return new WaitForSeconds(.15f);
		GameObject.Find("Prev").GetComponent<Button>().interactable = true;
	}

	public void UnlockPlayer()
	{
		// Marks the player being shown as unlocked, then refreshes every lock icon.
		PlayerPrefs.SetInt("Lock" + count,1);
		// The subtraction only changes this local total. It is not saved to TotalCoins and is not
		// checked against zero, so it can go negative.
		coins -= (count * 100);
		CheckForAvailability();
		UnLockDialog.SetActive(false);
		GameObject.Find("PlayerSelection/bg/Coins/Text").GetComponent<Text>().text = string.Empty + coins;
	}
	
	public void Play()
	{
		Resources . UnloadUnusedAssets();
		// Saves the chosen index under Player, the key Start reads back.
		PlayerPrefs.SetInt("Player",count);
		SceneManager.LoadScene("Game");
	}
	
	public void HomeButton()
	{
		Resources.UnloadUnusedAssets();
		// Reloads the current scene, which restarts this screen from Start.
		SceneManager.LoadScene(SceneManager.GetActiveScene().name);
	}
}
