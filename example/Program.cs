// The start: plays the engine's part. It builds the objects the scene would hold, runs frames, and
// passes on button presses, the Escape key and physics contacts typed on standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using TMPro;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Each of these objects gets a TextMeshProUGUI. GameObject.Find returns only active objects,
    /// so every name here must be an active object that BuildScene has already made, or the
    /// AddComponent call throws.
    /// </summary>
    static readonly string[] texts = { "Main_Score", "GameEnd_MatchScore", "GameEnd_Score", "GameEnd_BestScore", "GameEnd_Status", "BlueScore", "RedScore", "BlackScore" };
    const BindingFlags Declared = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;
    static readonly string[] panels = { "Main", "Options", "Game", "NewGame", "GameEndPanel", "WaitPanel" };
    static readonly Dictionary<string, string> contacts = new Dictionary<string, string>
    {
        { "trigger", "OnTriggerEnter2D" }, { "collide", "OnCollisionEnter2D" }, { "leave", "OnCollisionExit2D" }
    };

    public static void Main()
    {
        BuildScene();
        EngineLoop.Frame();
        Console.WriteLine(Shown());
        string line;
        // The loop ends when the game asks to quit or when standard input runs out.
        while (!Application.quitCalled && (line = Console.ReadLine()) != null)
        {
            // A failing command prints its exception, and the loop goes on reading.
            try
            {
                Console.WriteLine(Command(line) ? Shown() : "unknown command: " + line);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }
    }

    // What the scene would hold, wired as the inspector would wire it.
    public static void BuildScene()
    {
        GameObject controllers = new GameObject("Controllers");
        Objects objects = controllers.AddComponent<Objects>();
        controllers.AddComponent<UIController>();
        controllers.AddComponent<Controller>();
        controllers.AddComponent<GPGSController>();
        controllers.AddComponent<AdsController>();
        controllers.AddComponent<BotController>();
        // This is a file URL to the ad settings beside the executable. The UnityWebRequest here
        // reads only file URLs.
        controllers.AddComponent<ApiCall>().AdApiUrl = new Uri(Path.Combine(AppContext.BaseDirectory, "adapi.json")).AbsoluteUri;

        // Each GameObject field gets an object named after the field, and each array field gets
        // two, named with 1 and 2 (Maps gives Maps1 and Maps2).
        foreach (FieldInfo field in typeof(Objects).GetFields(Declared))
        {
            if (field.FieldType == typeof(GameObject))
                field.SetValue(objects, new GameObject(field.Name));
            else if (field.FieldType == typeof(GameObject[]))
                field.SetValue(objects, new[] { new GameObject(field.Name + "1"), new GameObject(field.Name + "2") });
        }
        // This is a second pass because a parent is found by name, so every object must exist
        // first. The panels themselves stay at the root.
        foreach (FieldInfo field in typeof(Objects).GetFields(Declared))
            foreach (GameObject go in Each(field))
                if (go && Array.IndexOf(panels, go.name) < 0)
                    go.transform.parent = GameObject.Find(PanelOf(go.name)).transform;
        foreach (string name in texts)
            GameObject.Find(name).AddComponent<TextMeshProUGUI>();
        // Blue characters get PlayerSag and play on the right. The rest get PlayerSol and play on
        // the left.
        foreach (string name in new[] { "RedPlayer", "RedPlayerGirl", "BlackPlayer", "BlackPlayerGirl", "BluePlayer", "BluePlayerGirl" })
        {
            GameObject character = GameObject.Find(name);
            character.AddComponent<Rigidbody2D>();
            PlayerSol player = name.StartsWith("Blue") ? character.AddComponent<PlayerSag>() : character.AddComponent<PlayerSol>();
            player.LeftLeg = new GameObject(name + "LeftLeg").AddComponent<Rigidbody2D>();
            player.RightLeg = new GameObject(name + "RightLeg").AddComponent<Rigidbody2D>();
            GroundCheck ground = character.AddComponent<GroundCheck>();
            ground.PlayerType = player is PlayerSag ? Player.right : Player.left;
            ground.CharacterGO = character;
        }
        objects.Ball.tag = "ball";
        objects.Ball.AddComponent<Rigidbody2D>();
        new GameObject("Ground").tag = "Ground";
        objects.RedCastle.AddComponent<LeftCastle>();
        objects.BlackCastle.AddComponent<LeftCastle>();
        objects.BlueCastle.AddComponent<RightCastle>();
        new GameObject("OutLine").AddComponent<Out>();
        GameObject sounds = new GameObject("Sounds");
        // There are four sources, one for each index Controller plays: music, UI, jump left and
        // jump right.
        for (int i = 0; i < 4; i++)
            sounds.AddComponent<AudioSource>();
    }

    // The panel that an object sits in; what is not on a menu panel is part of the match.
    static string PanelOf(string name)
    {
        if (name.EndsWith("OK") || name.EndsWith("Cancel"))
            return "Options";
        if (name.StartsWith("GameEnd_"))
            return "GameEndPanel";
        if (name.StartsWith("NewGame"))
            return "NewGame";
        if (name.StartsWith("Main") || name == "VersionName")
            return "Main";
        return "Game";
    }

    static GameObject[] Each(FieldInfo field)
    {
        object value = field.GetValue(Objects.Instance);
        // A plain field yields a one-element array whose element may be null, so callers test each
        // object.
        return value as GameObject[] ?? new[] { value as GameObject };
    }

    // Runs one typed command and then at least one frame; false when the command is unknown.
    public static bool Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return false;
        // A button is any public instance method declared on UIController, matched by its exact
        // name.
        MethodInfo button = typeof(UIController).GetMethod(words[0], Declared);
        ParameterInfo[] parameters = button == null ? null : button.GetParameters();
        float seconds;
        bool value;
        // The fixed commands are tried first, so a UIController method named escape or wait could
        // never be reached.
        if (words[0] == "escape" && words.Length == 1)
            EngineLoop.PressKey(KeyCode.Escape);
        else if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
            EngineLoop.Run(seconds);
        else if (contacts.ContainsKey(words[0]) && words.Length == 3 && GameObject.Find(words[1]) && GameObject.Find(words[2]))
        {
            GameObject other = GameObject.Find(words[2]);
            // A trigger passes a Collider2D of the other object, adding one if it has none.
            // Collide and leave pass a Collision2D instead.
            object contact = words[0] == "trigger" ? other.GetComponent<Collider2D>() ?? other.AddComponent<Collider2D>() : new Collision2D(other);
            GameObject.Find(words[1]).SendMessage(contacts[words[0]], contact);
        }
        else if (button != null && parameters.Length == 0 && words.Length == 1)
            button.Invoke(UIController.Instance, null);
        else if (button != null && parameters.Length == 1 && parameters[0].ParameterType == typeof(bool) && words.Length == 2 && bool.TryParse(words[1], out value))
            button.Invoke(UIController.Instance, new object[] { value });
        else
            return false;
        // Every known command runs a frame, so started coroutines and Start methods get their
        // turn.
        EngineLoop.Frame();
        return true;
    }

    // The objects of Objects that show, with the text of those that hold one.
    public static string Shown()
    {
        List<string> shown = new List<string>();
        foreach (FieldInfo field in typeof(Objects).GetFields(Declared))
            foreach (GameObject go in Each(field))
                if (go && go.activeInHierarchy)
                {
                    TextMeshProUGUI text = go.GetComponent<TextMeshProUGUI>();
                    // An empty text shows the bare name.
                    shown.Add(text != null && text.text != string.Empty ? go.name + " \"" + text.text + "\"" : go.name);
                }
        return "shown: " + string.Join(", ", shown);
    }
}
