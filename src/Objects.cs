/*
 * A scene-wide registry of inspector-assigned references, read by the other singletons through
 * Objects.Instance instead of searching the scene. It holds characters, the ball and castles for
 * three colours; the menu, options, game, end and wait panels; star indicators, score labels and
 * map sets. The only runtime work happens in Start, which fills Audios.
 */
using UnityEngine;

public class Objects : SingletonComponent<Objects>
{
    public GameObject BluePlayer;
    public GameObject BluePlayerGirl;
    public GameObject RedPlayer;
    public GameObject RedPlayerGirl;
    public GameObject BlackPlayer;
    public GameObject BlackPlayerGirl;
    public GameObject Ball;
    public GameObject BlueCastle;
    public GameObject RedCastle;
    public GameObject BlackCastle;
    public GameObject Main;
    public GameObject VersionName;
    public GameObject MainBG;
    public GameObject MainSunStar;
    public GameObject Options;
    public GameObject Game;
    public GameObject NewGame;
    public GameObject GameEndPanel;
    /// <summary>
    /// Shown by Login and SetUpUI; Panel hides it again on the next panel change, such as when
    /// Login_Status switches to Main.
    /// </summary>
    public GameObject WaitPanel;
    /// <summary>
    /// Each option has an OK and a Cancel object, and SetOptionsUI keeps exactly one of each pair
    /// active to match the option's value.
    /// </summary>
    public GameObject MusicOK;
    public GameObject MusicCancel;
    public GameObject SoundEffectOK;
    public GameObject SoundEffectCancel;
    public GameObject IcelevelOK;
    public GameObject IcelevelCancel;
    public GameObject EndlessOK;
    public GameObject EndlessCancel;
    public GameObject WindOK;
    public GameObject WindCancel;
    public GameObject[] RightPassiveStars;
    public GameObject[] LeftPassiveStars;
    /// <summary>
    /// Individual star objects for each side; SetUpUI hides all fifteen of them at startup,
    /// including the Black set.
    /// </summary>
    public GameObject RightStarOne;
    public GameObject RightStarTwo;
    public GameObject RightStarThree;
    public GameObject RightStarFour;
    public GameObject RightStarFive;
    public GameObject LeftStarOne;
    public GameObject LeftStarTwo;
    public GameObject LeftStarThree;
    public GameObject LeftStarFour;
    public GameObject LeftStarFive;
    public GameObject BlackStarOne;
    public GameObject BlackStarTwo;
    public GameObject BlackStarThree;
    public GameObject BlackStarFour;
    public GameObject BlackStarFive;
    public GameObject RightButton1;
    public GameObject RightButton2;
    public GameObject LeftButton1;
    public GameObject LeftButton2;
    public GameObject Tutorial;
    public GameObject Ready;
    public GameObject Play;
    public GameObject Red;
    public GameObject RedScores;
    public GameObject Blue;
    public GameObject BlueScores;
    public GameObject Black;
    public GameObject BlackScores;
    public GameObject RedWins;
    public GameObject RedWinsText;
    public GameObject BlueWins;
    public GameObject BlueWinsText;
    public GameObject BlackWins;
    public GameObject BlackWinsText;
    public GameObject UpBack;
    public GameObject DownBack;
    public GameObject HeadStar;
    public GameObject Rematch;
    public GameObject Wind;
    public GameObject BlueScore;
    public GameObject RedScore;
    public GameObject BlackScore;
    public GameObject Out;

    public GameObject NewGameTitle;
    public GameObject NewGameImage;

    //New Login Update
    public GameObject Main_Score;
    /// <summary>
    /// Like Main_Score, this is shown only when Login_Status reports a signed-in player.
    /// GPGSController writes the best score into Main_Score's TextMeshProUGUI text.
    /// </summary>
    public GameObject Main_ChallengeButton;
    public GameObject GameEnd_RewardedAdButton;
    public GameObject GameEnd_MatchScore;
    public GameObject GameEnd_Score;
    public GameObject GameEnd_BestScore;
    public GameObject GameEnd_Status;

    public GameObject[] BlueStarEffects;
    public GameObject[] RedStarEffects;
    public GameObject[] BlackStarEffects;
    public GameObject BlueStarEffect;
    public GameObject RedStarEffect;
    public GameObject BlackStarEffect;

    /// <summary>
    /// Standard maps and ice maps are kept apart, so the IceLevel option can choose between them.
    /// </summary>
    public GameObject[] Maps;
    public GameObject[] IceMaps;

    /// <summary>
    /// Replaced in Start by every AudioSource on the object named Sounds, so any inspector
    /// assignment is discarded. GameObject.Find finds only active objects, and without one the
    /// GetComponents call throws NullReferenceException.
    /// </summary>
    public AudioSource[] Audios;

    void Start()
    {
        Audios = GameObject.Find("Sounds").GetComponents<AudioSource>();
    }
}
