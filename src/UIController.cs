/*
 * Drives the menu and in-game UI: button handlers play a touch sound, then switch panels through
 * Panel or forward to Controller, GPGSController, AdsController and DataIO. Panel is the single
 * place that decides which top-level panel is visible. It hides Main, Options, Game, GameEndPanel
 * and WaitPanel before showing the requested one, and it treats NewGame as a toggle. Update maps
 * the Escape key onto that toggle, and backGameEnd records whether the end panel was the latest
 * target. Option toggles flip a static Options flag, then refresh and persist it through
 * SetOptionsUI.
 */
using System.Collections;
using UnityEngine;

public class UIController : SingletonComponent<UIController>
{
    private const string AndroidBundle = "com.example.jumpaheadsoccer";
    private const string ShareFacebookPlayStore = "https://www.facebook.com/sharer/sharer.php?u=https://play.google.com/store/apps/details?id=com.example.jumpaheadsoccer";
    private const string ShareTwitterPlayStore = "https://twitter.com/intent/tweet?url=https://play.google.com/store/apps/details?id=com.example.jumpaheadsoccer&text=Let's Play Jump AHEAD! Soccer&original_referer=https://play.google.com/store/apps/details?id=com.example.jumpaheadsoccer&hashtags=GooglePlay";
    private const string ShareFacebookOther = "";
    private const string ShareTwitterOther = "";
    /// <summary>
    /// True only right after Panel was asked for GameEndPanel. It is read when NewGame closes, to
    /// choose between GameEndPanel and Main.
    /// </summary>
    bool backGameEnd = false;
    [HideInInspector]
    public bool NewGameApiReady = false;
    [HideInInspector]
    public string NewGameLink = string.Empty;

    /// <summary>
    /// Runs from Start and shows only the wait panel. It hides the option marks, side buttons,
    /// stars, score and win labels and back buttons, leaving SetOptionsUI and the game flow to show
    /// what applies.
    /// </summary>
    void SetUpUI()
    {
        Panel(Objects.Instance.WaitPanel);

        Objects.Instance.MusicOK.SetActive(false);
        Objects.Instance.MusicCancel.SetActive(false);
        Objects.Instance.SoundEffectOK.SetActive(false);
        Objects.Instance.SoundEffectCancel.SetActive(false);
        Objects.Instance.IcelevelOK.SetActive(false);
        Objects.Instance.IcelevelCancel.SetActive(false);
        Objects.Instance.EndlessOK.SetActive(false);
        Objects.Instance.EndlessCancel.SetActive(false);
        Objects.Instance.WindOK.SetActive(false);
        Objects.Instance.WindCancel.SetActive(false);

        Objects.Instance.RightButton1.SetActive(false);
        Objects.Instance.LeftButton1.SetActive(false);
        Objects.Instance.RightButton2.SetActive(false);
        Objects.Instance.LeftButton2.SetActive(false);
        Objects.Instance.RightStarOne.SetActive(false);
        Objects.Instance.RightStarTwo.SetActive(false);
        Objects.Instance.RightStarThree.SetActive(false);
        Objects.Instance.RightStarFour.SetActive(false);
        Objects.Instance.RightStarFive.SetActive(false);
        Objects.Instance.LeftStarOne.SetActive(false);
        Objects.Instance.LeftStarTwo.SetActive(false);
        Objects.Instance.LeftStarThree.SetActive(false);
        Objects.Instance.LeftStarFour.SetActive(false);
        Objects.Instance.LeftStarFive.SetActive(false);
        Objects.Instance.BlackStarOne.SetActive(false);
        Objects.Instance.BlackStarTwo.SetActive(false);
        Objects.Instance.BlackStarThree.SetActive(false);
        Objects.Instance.BlackStarFour.SetActive(false);
        Objects.Instance.BlackStarFive.SetActive(false);
        Objects.Instance.Tutorial.SetActive(false);
        Objects.Instance.Ready.SetActive(false);
        Objects.Instance.Play.SetActive(false);
        Objects.Instance.Red.SetActive(false);
        Objects.Instance.RedScores.SetActive(false);
        Objects.Instance.Blue.SetActive(false);
        Objects.Instance.BlueScores.SetActive(false);
        Objects.Instance.Black.SetActive(false);
        Objects.Instance.BlackScores.SetActive(false);
        Objects.Instance.RedWins.SetActive(false);
        Objects.Instance.BlueWins.SetActive(false);
        Objects.Instance.BlackWins.SetActive(false);
        Objects.Instance.RedWinsText.SetActive(false);
        Objects.Instance.BlueWinsText.SetActive(false);
        Objects.Instance.BlackWinsText.SetActive(false);
        Objects.Instance.UpBack.SetActive(false);
        Objects.Instance.DownBack.SetActive(false);
    }

    /// <summary>
    /// For each of the five options exactly one of its OK and Cancel marks ends up active.
    /// Controller.WriteOptions is then called, so every toggle below is stored as soon as it is
    /// made.
    /// </summary>
    public void SetOptionsUI()
    {
        if (Options.Music)
        {
            Objects.Instance.MusicCancel.SetActive(false);
            Objects.Instance.MusicOK.SetActive(true);
        }
        else
        {
            Objects.Instance.MusicCancel.SetActive(true);
            Objects.Instance.MusicOK.SetActive(false);
        }

        if (Options.SoundEffect)
        {
            Objects.Instance.SoundEffectCancel.SetActive(false);
            Objects.Instance.SoundEffectOK.SetActive(true);
        }
        else
        {
            Objects.Instance.SoundEffectCancel.SetActive(true);
            Objects.Instance.SoundEffectOK.SetActive(false);
        }

        if (Options.IceLevel)
        {
            Objects.Instance.IcelevelCancel.SetActive(false);
            Objects.Instance.IcelevelOK.SetActive(true);
        }
        else
        {
            Objects.Instance.IcelevelCancel.SetActive(true);
            Objects.Instance.IcelevelOK.SetActive(false);
        }

        if (Options.Endless)
        {
            Objects.Instance.EndlessCancel.SetActive(false);
            Objects.Instance.EndlessOK.SetActive(true);
        }
        else
        {
            Objects.Instance.EndlessCancel.SetActive(true);
            Objects.Instance.EndlessOK.SetActive(false);
        }

        if (Options.Wind)
        {
            Objects.Instance.WindCancel.SetActive(false);
            Objects.Instance.WindOK.SetActive(true);
        }
        else
        {
            Objects.Instance.WindCancel.SetActive(true);
            Objects.Instance.WindOK.SetActive(false);
        }

        Controller.Instance.WriteOptions();
    }

    /// <summary>
    /// For example, Panel(Main) hides the five panels and NewGame, shows Main and clears
    /// backGameEnd. A NewGame request shows it if it is hidden and NewGameApiReady is set, quits
    /// the app if it is hidden and not ready, and closes it if it is already shown.
    /// </summary>
    public void Panel(GameObject panel)
    {
        Objects.Instance.Main.SetActive(false);
        Objects.Instance.Options.SetActive(false);
        Objects.Instance.Game.SetActive(false);
        Objects.Instance.GameEndPanel.SetActive(false);
        Objects.Instance.WaitPanel.SetActive(false);
        if (panel == Objects.Instance.NewGame)
        {
            if (!Objects.Instance.NewGame.activeInHierarchy)
            {
                if (NewGameApiReady)
                {
                    panel.SetActive(true);
                }
                else
                    Application.Quit();
            }
            else
            {
                Objects.Instance.NewGame.SetActive(false);
                // Closing NewGame recurses into Panel for the return target; that inner call sets
                // backGameEnd before the outer call sets it again below.
                if (backGameEnd)
                {
                    Panel(Objects.Instance.GameEndPanel);
                }
                else
                    Panel(Objects.Instance.Main);
            }
        }
        else
        {
            Objects.Instance.NewGame.SetActive(false);
            panel.SetActive(true);
        }

        // Also runs after the recursion above, so the panel from the outer request decides the
        // final value.
        if (panel == Objects.Instance.GameEndPanel)
        {
            backGameEnd = true;
        }
        else
        {
            backGameEnd = false;
        }
    }

    public void PlayTouch(Player player)
    {
        // Sounds play only with SoundEffect on. Left and right play their jump sounds, and any
        // other value, such as Player.Null from menu buttons, plays the UI sound.
        if (Options.SoundEffect)
        {
            if (player == Player.left)
            {
                Controller.Instance.PlayJumpLeft();
            }
            else if (player == Player.right)
            {
                Controller.Instance.PlayJumpRight();
            }
            else
            {
                Controller.Instance.PlayUI();
            }
        }
    }

    public void Main_OnePlayer()
    {
        PlayTouch(Player.Null);
        Controller.Instance.ChallengeMode = false;
        Panel(Objects.Instance.Game);
        Objects.Instance.UpBack.SetActive(true);
        Controller.Instance.StartOnePlayer();
    }

    public void Main_TwoPlayer()
    {
        PlayTouch(Player.Null);
        Controller.Instance.ChallengeMode = false;
        Panel(Objects.Instance.Game);
        Objects.Instance.UpBack.SetActive(true);
        Controller.Instance.StartTwoPlayer();
    }

    public void Main_Challenge()
    {
        PlayTouch(Player.Null);
        // The only difference from Main_OnePlayer is that ChallengeMode is set true before
        // StartOnePlayer runs.
        Controller.Instance.ChallengeMode = true;
        Panel(Objects.Instance.Game);
        Objects.Instance.UpBack.SetActive(true);
        Controller.Instance.StartOnePlayer();
    }

    public void Main_OpenLeaderboard()
    {
        PlayTouch(Player.Null);
        GPGSController.Instance.OpenLeaderboard();
    }

    public void Main_Options()
    {
        PlayTouch(Player.Null);
        SetOptionsUI();
        Panel(Objects.Instance.Options);
    }

    public void Main_MoreGames()
    {
        Application.OpenURL("market://search?q=pname:com.example.jumpahead");
    }

    public void Main_RateUs()
    {
        Application.OpenURL("market://details?id=com.example.jumpaheadsoccer");
    }

    public void Main_FacebookShare()
    {
        Application.OpenURL(ShareFacebookPlayStore);
    }

    public void Main_TwitterShare()
    {
        Application.OpenURL(ShareTwitterPlayStore);
    }

    public void Main_GeneralShareUS()
    {
        var subject = "eg. subject";
        var body = "eg. body text";
        // Builds an Android ACTION_SEND intent of plain text with subject and body extras, wraps
        // it in a system chooser, and starts it from Unity's current activity.
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        intentObject.Call<AndroidJavaObject>("setType", "text/plain");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);
        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject chooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, "Share Via");
        currentActivity.Call("startActivity", chooser);
    }

    public void Main_Exit()
    {
        PlayTouch(Player.Null);
        // Goes through the NewGame toggle, so this quits the application when NewGameApiReady is
        // false.
        Panel(Objects.Instance.NewGame);
    }

    public void Options_Music()
    {
        PlayTouch(Player.Null);
        // Each option handler flips one static Options flag and lets SetOptionsUI update the marks
        // and write all options.
        if (Options.Music)
        {
            Options.Music = false;
        }
        else
        {
            Options.Music = true;
        }
        SetOptionsUI();
    }

    public void Options_SoundEffect()
    {
        PlayTouch(Player.Null);
        if (Options.SoundEffect)
        {
            Options.SoundEffect = false;
        }
        else
        {
            Options.SoundEffect = true;
        }
        SetOptionsUI();
    }

    public void Options_Icelevels()
    {
        PlayTouch(Player.Null);
        if (Options.IceLevel)
        {
            Options.IceLevel = false;
        }
        else
        {
            Options.IceLevel = true;
        }
        SetOptionsUI();
    }

    public void Options_Endless()
    {
        PlayTouch(Player.Null);
        if (Options.Endless)
        {
            Options.Endless = false;
        }
        else
        {
            Options.Endless = true;
        }
        SetOptionsUI();
    }

    public void Options_Wind()
    {
        PlayTouch(Player.Null);
        if (Options.Wind)
        {
            Options.Wind = false;
        }
        else
        {
            Options.Wind = true;
        }
        SetOptionsUI();
    }

    public void Options_Back()
    {
        PlayTouch(Player.Null);
        Panel(Objects.Instance.Main);
    }

    //Game ui

    public void Game_RightButtonPress1()
    {
        PlayTouch(Player.right);
        Controller.Instance.RightPress1();
    }

    public void Game_RightButtonRelease1()
    {
        // Release handlers play no sound; only presses do.
        Controller.Instance.RightRelease1();
    }

    public void Game_RightButtonPress2()
    {
        PlayTouch(Player.right);
        Controller.Instance.RightPress2();
    }

    public void Game_RightButtonRelease2()
    {
        Controller.Instance.RightRelease2();
    }

    public void Game_LeftButtonPress1()
    {
        PlayTouch(Player.left);
        Controller.Instance.LeftPress1();
    }

    public void Game_LeftButtonRelease1()
    {
        Controller.Instance.LeftRelease1();
    }

    public void Game_LeftButtonPress2()
    {
        PlayTouch(Player.left);
        Controller.Instance.LeftPress2();
    }

    public void Game_LeftButtonRelease2()
    {
        Controller.Instance.LeftRelease2();
    }

    public void Game_BackButton()
    {
        PlayTouch(Player.Null);
        // Order: interstitial ad request, then StopGame, then the main panel. GameEnd_Main reuses
        // this path.
        Controller.Instance.ShowIntertitialAd();
        Controller.Instance.StopGame();
        Panel(Objects.Instance.Main);
    }

    public void Game_Rematch()
    {
        PlayTouch(Player.Null);
        Controller.Instance.ReMatch();
    }

    //Rate Us

    public void RateUS_Never()
    {
        PlayTouch(Player.Null);
        // Each rate choice stores a value under the key rate and then saves. DataSave writes every
        // cached key, so other pending values such as table are written too.
        DataIO.AddStr("rate", "never");
        Panel(Objects.Instance.Main);
        DataIO.DataSave();
    }

    public void RateUS_Later()
    {
        PlayTouch(Player.Null);
        DataIO.AddStr("rate", "later");
        Panel(Objects.Instance.Main);
        DataIO.DataSave();
    }

    public void RateUS_Yes()
    {
        PlayTouch(Player.Null);
        DataIO.AddStr("rate", "yes");
        Application.OpenURL("market://search?q=pname:com.example.wrestleamazing2");
        Panel(Objects.Instance.Main);
        DataIO.DataSave();
    }

    //Exit

    public void StartRateUS() {

    }

    public void NewGamePanel_OpenApp()
    {
        print(NewGameLink);
        Application.OpenURL(NewGameLink);
    }

    public void NewGamePanel_NotNow()
    {
        PlayTouch(Player.Null);
        Panel(Objects.Instance.Main);
    }

    public void NewGamePanel_Exit()
    {
        Application.Quit();
    }

    //Game End Panel

    public void GameEnd_Rematch()
    {
        // Starts a new challenge match, the same as the main menu's challenge button.
        Main_Challenge();
    }

    public void GameEnd_Main()
    {
        Game_BackButton();
    }

    public void GameEnd_PlayRewarded()
    {
        PlayTouch(Player.Null);
        AdsController.Rewarded();
    }

    public void GameEnd_OpenLeaderBoard()
    {
        PlayTouch(Player.Null);
        GPGSController.Instance.OpenLeaderboard();
    }

    //New Login Update

    public void Login_Status(bool status)
    {
        // Both outcomes end on Main. The status decides only whether the best-score label and
        // challenge button are visible, so challenge mode is offered only to a signed-in player.
        if (status)
        {
            Objects.Instance.Main_Score.SetActive(true);
            Objects.Instance.Main_ChallengeButton.SetActive(true);
            Panel(Objects.Instance.Main);
        }
        else
        {
            Objects.Instance.Main_Score.SetActive(false);
            Objects.Instance.Main_ChallengeButton.SetActive(false);
            Panel(Objects.Instance.Main);
        }
    }

    void Start()
    {
        SetUpUI();
    }

    /// <summary>
    /// Escape on Main or NewGame toggles NewGame with backGameEnd cleared, and Escape on the end
    /// panel does the same with backGameEnd set. Panel hides GameEndPanel, so once the first check
    /// has acted, the second cannot fire in the same frame.
    /// </summary>
    void Update()
    {
        if (Objects.Instance.Main.activeInHierarchy || Objects.Instance.NewGame.activeInHierarchy)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                backGameEnd = false;
                Panel(Objects.Instance.NewGame);
            }
        }

        if (Objects.Instance.GameEndPanel.activeInHierarchy)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                backGameEnd = true;
                Panel(Objects.Instance.NewGame);
            }
        }
    }

    IEnumerator OpenRateUsEnum()
    {
        while (!Objects.Instance.Main.activeInHierarchy)
            yield return null;

        yield return null;
    }
}
