using System;
using System.IO;
using TMPro;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads the scene that the example builds, runs its frames and types its commands; everything
/// static is set back before each test, and the scene is dropped after it.
/// </summary>
public abstract class SceneTest : IDisposable
{
    static readonly string files = Path.Combine(Path.GetTempPath(), "soccer-tests-" + Environment.ProcessId);
    readonly TextWriter console = Console.Out;
    protected readonly StringWriter output = new StringWriter();

    static SceneTest()
    {
        Directory.CreateDirectory(files);
        Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", Path.Combine(files, "playerprefs.json"));
        Environment.SetEnvironmentVariable("PLAYGAMES_SCORES", Path.Combine(files, "leaderboards.json"));
    }

    protected SceneTest()
    {
        PlayerPrefs.DeleteAll();
        DataIO.DelAll();
        File.Delete(Path.Combine(files, "leaderboards.json"));
        Environment.SetEnvironmentVariable("PLAYGAMES_SIGNIN", null);
        Application.openedURL = null;
        Application.quitCalled = false;
        AdsController.US = false;
        AdsController.Type = 0;
        AdsController.AdmobApiReady = false;
        Console.SetOut(output);
    }

    public void Dispose()
    {
        EngineLoop.DropScene();
        Console.SetOut(console);
    }

    protected static Objects O { get { return Objects.Instance; } }

    // Builds the scene and runs its first frames, in which the ad settings are read.
    protected static void Load(string adApiUrl = null)
    {
        Program.BuildScene();
        if (adApiUrl != null)
            ApiCall.Instance.AdApiUrl = adApiUrl;
        EngineLoop.Frame();
        EngineLoop.Frame();
    }

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands)
            Assert.True(Program.Command(command), command);
    }

    // Starts a match from the main menu and waits out Ready and Play.
    protected static void StartMatch(string button)
    {
        Do(button, "wait 2.1");
        Assert.True(Controller.Instance.readyButton);
    }

    // Each goal shows its banner for a second and then runs the next round's Ready and Play.
    protected static void Goals(string castle, int count)
    {
        for (int i = 0; i < count; i++)
            Do("trigger " + castle + " Ball", "wait 3.1");
    }

    protected static string Text(GameObject o)
    {
        return o.GetComponent<TextMeshProUGUI>().text;
    }

    // The character of the pair that the match picked.
    protected static GameObject InPlay(GameObject one, GameObject other)
    {
        return one.activeSelf ? one : other;
    }
}
