/*
 * Checks the main menu: sign-in and the best score it reads, the options and how they are
 * restored, the exit panel taken from the ad settings, the links, and the leaderboard. Sign-in is
 * set through PLAYGAMES_SIGNIN and leaderboard scores through the file named by PLAYGAMES_SCORES.
 * Tests that need a fresh scene drop the scene and load it again in the same test.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void StartUpSignsInAndShowsTheMainMenu()
    {
        Program.BuildScene();
        // One frame is enough to sign in, hide the wait panel and show the menu with a best score
        // of 0.
        EngineLoop.Frame();

        Assert.False(O.WaitPanel.activeInHierarchy);
        Assert.True(O.Main.activeInHierarchy);
        Assert.Equal("Best Score: 0", Text(O.Main_Score));
        Assert.True(O.Main_ChallengeButton.activeInHierarchy);
    }

    [Fact]
    public void SignInOnAKnownDeviceReadsTheLeaderboardsBest()
    {
        // A "table" entry marks the device as already known.
        PlayerPrefs.SetString("table", "true");
        Load();
        Assert.True(O.Main.activeInHierarchy);

        EngineLoop.DropScene();
        // The second scene signs in again, reads 1234 from this score file and shows it with a
        // thousands separator.
        File.WriteAllText(Environment.GetEnvironmentVariable("PLAYGAMES_SCORES"), "{\"YOUR_LEADERBOARD_ID\":1234}");
        Load();
        Assert.Equal("Best Score: 1,234", Text(O.Main_Score));
        Assert.Equal(1234, Controller.Instance.BestScore);
    }

    [Fact]
    public void RefusedSignInHidesScoreAndChallenge()
    {
        Environment.SetEnvironmentVariable("PLAYGAMES_SIGNIN", "fail");
        Load();

        Assert.True(O.Main.activeInHierarchy);
        Assert.False(O.Main_Score.activeSelf);
        // The score and the challenge button are turned off themselves, not just hidden by a
        // parent.
        Assert.False(O.Main_ChallengeButton.activeSelf);
    }

    [Fact]
    public void OptionsToggleTheirIconsAndAreReadBackByAFreshScene()
    {
        Load();
        Do("Main_Options");
        Assert.True(O.MusicOK.activeInHierarchy);
        Assert.True(O.Audios[0].isPlaying);

        // Each press flips one option, so its icon changes and the music stops.
        Do("Options_Music", "Options_SoundEffect", "Options_Icelevels", "Options_Endless", "Options_Wind");
        Assert.True(O.MusicCancel.activeInHierarchy);
        Assert.False(O.MusicOK.activeInHierarchy);
        Assert.True(O.SoundEffectCancel.activeInHierarchy);
        Assert.True(O.IcelevelOK.activeInHierarchy);
        Assert.True(O.EndlessOK.activeInHierarchy);
        Assert.True(O.WindOK.activeInHierarchy);
        Assert.False(O.Audios[0].isPlaying);

        EngineLoop.DropScene();
        // The static options are set to the opposite values before loading, so the icons that
        // follow must come from what was stored, not from these fields.
        Options.Music = Options.SoundEffect = true;
        Options.IceLevel = Options.Endless = Options.Wind = false;
        Load();
        Assert.False(O.Audios[0].isPlaying);
        Do("Main_Options");
        Assert.True(O.MusicCancel.activeInHierarchy);
        Assert.True(O.SoundEffectCancel.activeInHierarchy);
        Assert.True(O.IcelevelOK.activeInHierarchy);
        Assert.True(O.EndlessOK.activeInHierarchy);
        Assert.True(O.WindOK.activeInHierarchy);
    }

    [Fact]
    public void ExitOpensTheNewGamePanelNamedByTheAdSettings()
    {
        Load();
        Do("Main_Exit");
        Assert.True(O.NewGame.activeInHierarchy);

        // The panel's button opens the store page named in the default ad settings.
        Do("NewGamePanel_OpenApp");
        Assert.Equal("market://details?id=com.example.jumpaheadsoccer2", Application.openedURL);

        // Not now goes back to the menu without quitting.
        Do("NewGamePanel_NotNow");
        Assert.True(O.Main.activeInHierarchy);
        Assert.False(Application.quitCalled);
    }

    [Fact]
    public void ExitQuitsWhenTheAdSettingsCannotBeRead()
    {
        // The stubbed request fails on a file that does not exist, so there is no panel to show
        // and Exit quits.
        Load("file:///nonexistent/adapi.json");
        Do("Main_Exit");

        Assert.True(Application.quitCalled);
        Assert.False(O.NewGame.activeInHierarchy);
    }

    [Fact]
    public void LinksOpenWhatTheyNameAndARatingIsKept()
    {
        Load();
        Do("Main_MoreGames");
        Assert.Equal("market://search?q=pname:com.example.jumpahead", Application.openedURL);
        Do("Main_RateUs");
        Assert.Equal("market://details?id=com.example.jumpaheadsoccer", Application.openedURL);
        Do("Main_FacebookShare");
        Assert.StartsWith("https://www.facebook.com/sharer/", Application.openedURL);
        Do("Main_TwitterShare");
        Assert.StartsWith("https://twitter.com/intent/tweet", Application.openedURL);
        Do("Main_GeneralShareUS");
        // The general share goes through the Android bridge, and its last call starts a chooser
        // from the current activity.
        Assert.Equal("com.unity3d.player.UnityPlayer.currentActivity.startActivity(android.content.Intent.createChooser)",
            AndroidJavaObject.calls[AndroidJavaObject.calls.Count - 1]);

        Do("RateUS_Later");
        Assert.True(O.Main.activeInHierarchy);
        // The rating still reads "later" after DataIO.DelAll, which shows it was stored.
        DataIO.DelAll();
        Assert.Equal("later", DataIO.ReadDataStr("rate"));
    }

    [Fact]
    public void TheLeaderboardOpensOnlyWhenSignedIn()
    {
        Load();
        Do("Main_OpenLeaderboard");
        Assert.Contains("[Play Games] leaderboard YOUR_LEADERBOARD_ID", output.ToString());

        EngineLoop.DropScene();
        // Without sign-in, the same button only prints that the leaderboard cannot be shown.
        Environment.SetEnvironmentVariable("PLAYGAMES_SIGNIN", "fail");
        Load();
        Do("Main_OpenLeaderboard");
        Assert.Contains("Cannot show leaderboard", output.ToString());
    }
}
