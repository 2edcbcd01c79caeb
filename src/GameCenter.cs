/*
 * Wraps the platform Social API. It signs the player in at Start, then opens the leaderboard or
 * reports a best score when signed in and retries sign-in otherwise; two further buttons open
 * store pages.
 */
using UnityEngine;

public class GameCenter : MonoBehaviour
{
    void Start()
    {
        // The result is ignored; later calls check Social.localUser.authenticated instead.
        Social.localUser.Authenticate(success => { });
    }
    public void GameCenteButton()
    {
        if (Social.localUser.authenticated)
        {
            Social.ShowLeaderboardUI();
           
        }
        else if (Social.localUser.authenticated)
        {
            Social.ShowLeaderboardUI();
            
        }
        else
        {
            Social.localUser.Authenticate(success => { });
        }
    }

    void ProcessAuthentication(bool success)
    {
    }
    /// <summary>
    /// A score reported while signed out is dropped and only a sign-in attempt is made, so the
    /// caller has to report it again later.
    /// </summary>
    public void HighScore_ReportScore(int bestScore)
    {
        if (Social.localUser.authenticated)
        {
            Social.ReportScore(bestScore, "YOUR_LEADERBOARD_ID", success => { });
        }
        else
        {
            Social.localUser.Authenticate(success => { });
        }
    }
    public void RateButton()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
    }
    public void MoreButton()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }
}
