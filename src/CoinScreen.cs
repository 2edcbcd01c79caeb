/*
 * Coin screen whose back button returns to the player screen and refreshes the shown coin total.
 */
using UnityEngine;

public class CoinScreen : MonoBehaviour
{
    public GameObject PlayerScren;
	void Start ()
    {
	
	}

	void Update () {
	
	}
    public void BackButton()
    {
        PlayerScren.SetActive(true);
        gameObject.SetActive(false);
        // GameObject.Find only finds active objects, so this lookup needs the Score/Text path to
        // be active once the screens have switched.
        GameObject.Find("Score/Text").GetComponent<UnityEngine.UI.Text>().text = "" + PlayerPrefs.GetInt("TotalCoins");
    }
    public void BuyCoinButton(int no)
    {
    }
}
