/*
 * Signs the player in to Google Play Games Services at startup and keeps a single leaderboard in
 * step with the local best score. Start configures and activates the platform, and then Login
 * shows the wait panel and either authenticates or, if the player is already signed in, goes
 * straight to UIController.Login_Status. SignInCallback pushes a score of 0 on the first sign-in
 * recorded on this device. It reads the player's leaderboard entry into
 * Controller.Instance.BestScore and the Main_Score label, and then sets Status. OpenLeaderboard,
 * PushScore and GetUserScore act only while the local user is authenticated.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

//For GPGS plugin
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class GPGSController : SingletonComponent<GPGSController>
{
    private const string LeaderboardId = "YOUR_LEADERBOARD_ID";

    /// <summary>
    /// Set true once a sign-in attempt has returned, whether it succeeded or failed. The
    /// already-signed-in branch of Login does not set it.
    /// </summary>
    public bool Status = false;
    PlayGamesClientConfiguration config;

    void Start()
    {
        // Configuration, initialization and activation must all come before Login, which goes
        // through PlayGamesPlatform.Instance.
        config = new PlayGamesClientConfiguration.Builder().Build();
        PlayGamesPlatform.DebugLogEnabled = true;
        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.Activate();
        Login();
    }

    #region GPGS plugin

    //new for update
    public void Login()
    {
        // Panel hides every other panel, so the wait panel stays alone on screen until
        // Login_Status switches to Main.
        UIController.Instance.Panel(Objects.Instance.WaitPanel);
        if (!PlayGamesPlatform.Instance.localUser.authenticated)
        {
            PlayGamesPlatform.Instance.Authenticate(SignInCallback, false);
        }
        else
        {
            UIController.Instance.Login_Status(true);
        }
    }

    public void Logout()
    {
        PlayGamesPlatform.Instance.SignOut();
    }

    public void OpenLeaderboard()
    {
        if (PlayGamesPlatform.Instance.localUser.authenticated)
        {
            PlayGamesPlatform.Instance.ShowLeaderboardUI(LeaderboardId);
        }
        else
        {
            Debug.Log("Cannot show leaderboard: not authenticated");
        }
    }

    public void PushScore(int score)
    {
        if (PlayGamesPlatform.Instance.localUser.authenticated)
        {
            // The callback writes the reported score into BestScore and the Main_Score label
            // whether success is true or false.
            PlayGamesPlatform.Instance.ReportScore(score, LeaderboardId, (bool success) =>
            {
                Debug.Log("Leaderboard update success: " + success);
                Controller.Instance.BestScore = score;
                Objects.Instance.Main_Score.GetComponent<TextMeshProUGUI>().text = "Best Score: " + score;
            });
        }
    }

    public void GetUserScore()
    {
        if (PlayGamesPlatform.Instance.localUser.authenticated)
        {
            // Asks for one entry centred on the player from the public all-time board; the result
            // arrives later in the callback.
            PlayGamesPlatform.Instance.LoadScores(
                LeaderboardId,
                LeaderboardStart.PlayerCentered,
                1,
                LeaderboardCollection.Public,
                LeaderboardTimeSpan.AllTime,
                (data) =>
                {
                    // A player with no leaderboard entry has no PlayerScore; the local best stays.
                    if (data.PlayerScore == null)
                    {
                        return;
                    }
                    // PlayerScore.value is a long, so the cast truncates values beyond int range,
                    // while the label shows the service's formatted text instead.
                    Controller.Instance.BestScore = (int)data.PlayerScore.value;
                    Objects.Instance.Main_Score.GetComponent<TextMeshProUGUI>().text = "Best Score: " + data.PlayerScore.formattedValue;
                });
        }
    }

    public void SignInCallback(bool success)
    {
        if (success)
        {
            Debug.Log("(wrestle) Signed in!");
            // "table" marks that this device has already pushed an initial score; on the first
            // sign-in, 0 is reported so the player has a leaderboard entry, and then the entry is
            // read, as the player may already hold a higher score from another device.
            if (DataIO.ReadDataStr("table") == "true")
            {
                GetUserScore();
            }
            else
            {
                DataIO.AddStr("table", "true");
                DataIO.DataSave();
                PushScore(0);
                GetUserScore();
            }
            UIController.Instance.Login_Status(true);
        }
        else
        {
            UIController.Instance.Login_Status(false);
        }

        Status = true;
    }

    #endregion
}
