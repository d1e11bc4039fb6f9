/*
 * Signs the player in to Google Play Games at startup and reports three values from DataManager
 * (best score, best distance and coins) to three leaderboards, each rounded to an integer. Start
 * activates the platform before LogIn, because the Social calls and the SignOut cast depend on it
 * being the active platform. A successful sign-in sends all three reports, and
 * ShowLeaderBoard_Android sends them again before opening the leaderboard UI. Each report is
 * skipped unless the local user is authenticated, and its outcome is only logged.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;
using UnityEngine.SceneManagement;

public class LeaderboardController : MonoBehaviour
{
    public string leaderboard1;
    public string leaderboard2;
    public string leaderboard3;

    private void Start()
    {
        // These assignments replace any IDs set in the inspector, so the IDs take effect only if
        // changed here.
        leaderboard1 = "YOUR_LEADERBOARD_ID_1";
        leaderboard2 = "YOUR_LEADERBOARD_ID_2";
        leaderboard3 = "YOUR_LEADERBOARD_ID_3";

        PlayGamesPlatform.Activate();


        LogIn();
    }
    public void LogIn()
    {
        // The callback runs when authentication finishes; on failure nothing is reported or
        // retried.
        Social.localUser.Authenticate(success =>
        {
            if (success)
            {
                OnAddScoreToLeaderBorad();
                OnAddDistanceToLeaderBorad();
                OnAddTotalCoinsToLeaderBorad();
            }
            else
            {

            }
        });
    }

    public void ShowLeaderBoard_Android()
    {
        // Reporting before opening the UI pushes the latest stored values first; each report is
        // skipped when not signed in.
        OnAddScoreToLeaderBorad();
        OnAddDistanceToLeaderBorad();
        OnAddTotalCoinsToLeaderBorad();
        Social.ShowLeaderboardUI();
    }

    public void OnAddScoreToLeaderBorad()
    {
        if (Social.localUser.authenticated)
        {
            // Mathf.RoundToInt rounds halves to the even neighbour, so a best score of 12.5
            // reports 12 and 13.5 reports 14.
            Social.ReportScore(Mathf.RoundToInt(DataManager.Instance.BestScore), leaderboard1, success =>
            {
                if (success)
                {
                    Debug.Log("Update Score Success");
                }
                else
                {
                    Debug.Log("Update Score Fail");
                }
            });
        }
    }
    public void OnAddDistanceToLeaderBorad()
    {
        if (Social.localUser.authenticated)
        {
            Social.ReportScore(Mathf.RoundToInt(DataManager.Instance.BestDistance), leaderboard2, success =>
            {
                if (success)
                {
                    Debug.Log("Update Score Success");
                }
                else
                {
                    Debug.Log("Update Score Fail");
                }
            });
        }
    }
    public void OnAddTotalCoinsToLeaderBorad()
    {
        if (Social.localUser.authenticated)
        {
            Social.ReportScore(Mathf.RoundToInt(DataManager.Instance.Coins), leaderboard3, success =>
            {
                if (success)
                {
                    Debug.Log("Update Score Success");
                }
                else
                {
                    Debug.Log("Update Score Fail");
                }
            });
        }
    }
    /// <summary>
    /// The cast holds only while Play Games is the active platform, which Start sets up through
    /// Activate.
    /// </summary>
    public void OnLogOut()
    {
        ((PlayGamesPlatform)Social.Active).SignOut();
    }
    public void RateGame()
    {
        SoundController.Sound.ClickBtn();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.StickmanShooter.StickmanZombieDismouting&hl=en");
    }
}
