using System.Collections;
using TMPro;
using UnityEngine;

/// <summary>
/// Runs the matches (rounds, goals, stars, the end of a match and the challenge run), keeps the
/// options and plays the sounds that the menus and the characters ask for. The left side is the
/// bot's Black team in one player and challenge mode, the Red team in two player mode; the right
/// side is always Blue.
/// </summary>
public class Controller : SingletonComponent<Controller>
{
    // Objects.Audios holds the AudioSources of "Sounds" in this order: music, UI, jump left, jump right.
    const int MusicSound = 0;
    const int UISound = 1;
    const int JumpLeftSound = 2;
    const int JumpRightSound = 3;
    /// <summary>
    /// This matches the five stars of each side. With Options.Endless on, no goal count ends the
    /// match.
    /// </summary>
    const int GoalsToWin = 5;

    public float WindForce = 3f;
    public bool ADS = false;
    [HideInInspector]
    public bool readyButton = false;
    [HideInInspector]
    public bool ChallengeMode = false;
    [HideInInspector]
    public int BestScore = 0;

    bool onePlayer;
    PlayerSol leftPlayer;
    PlayerSag rightPlayer;
    int leftGoals;
    int rightGoals;
    int challengeScore;
    /// <summary>
    /// This is set after a won match or a rewarded ad, and it is consumed by the next StartMatch.
    /// </summary>
    bool keepChallengeScore;
    float wind;
    IEnumerator step;
    GameObject[] bodies;
    Vector3[] starts;
    GameObject[] blueStars;
    GameObject[] redStars;
    GameObject[] blackStars;

    void Start()
    {
        Objects o = Objects.Instance;
        Options.Music = ReadOption("Music", true);
        Options.SoundEffect = ReadOption("SoundEffect", true);
        Options.IceLevel = ReadOption("IceLevel", false);
        Options.Endless = ReadOption("Endless", false);
        Options.Wind = ReadOption("Wind", false);
        MatchMusic();

        // Start positions are recorded before StopGame hides the bodies. Round puts every body
        // back at these positions.
        bodies = new GameObject[] { o.Ball, o.BluePlayer, o.BluePlayerGirl, o.RedPlayer, o.RedPlayerGirl, o.BlackPlayer, o.BlackPlayerGirl };
        starts = new Vector3[bodies.Length];
        for (int i = 0; i < bodies.Length; i++)
            starts[i] = bodies[i].transform.position;
        blueStars = new GameObject[] { o.RightStarOne, o.RightStarTwo, o.RightStarThree, o.RightStarFour, o.RightStarFive };
        redStars = new GameObject[] { o.LeftStarOne, o.LeftStarTwo, o.LeftStarThree, o.LeftStarFour, o.LeftStarFive };
        blackStars = new GameObject[] { o.BlackStarOne, o.BlackStarTwo, o.BlackStarThree, o.BlackStarFour, o.BlackStarFive };
        StopGame();
    }

    void Update()
    {
        // Wind pushes the ball every frame, but only during a round. Round picks its direction.
        if (readyButton && Options.Wind)
            Objects.Instance.Ball.GetComponent<Rigidbody2D>().AddForce(Vector2.right * wind);
    }

    //Options and sounds

    public void WriteOptions()
    {
        DataIO.AddStr("Music", Options.Music.ToString());
        DataIO.AddStr("SoundEffect", Options.SoundEffect.ToString());
        DataIO.AddStr("IceLevel", Options.IceLevel.ToString());
        DataIO.AddStr("Endless", Options.Endless.ToString());
        DataIO.AddStr("Wind", Options.Wind.ToString());
        DataIO.DataSave();
        MatchMusic();
    }

    static bool ReadOption(string key, bool unsaved)
    {
        string saved = DataIO.ReadDataStr(key);
        // An empty stored value falls back to unsaved. Any other value that is not true or false,
        // in any case, makes bool.Parse throw.
        return saved == string.Empty ? unsaved : bool.Parse(saved);
    }

    void MatchMusic()
    {
        AudioSource music = Objects.Instance.Audios[MusicSound];
        music.loop = true;
        if (!Options.Music)
            music.Stop();
        else if (!music.isPlaying)
            music.Play();
    }

    public void PlayUI()
    {
        Objects.Instance.Audios[UISound].Play();
    }

    public void PlayJumpLeft()
    {
        Objects.Instance.Audios[JumpLeftSound].Play();
    }

    public void PlayJumpRight()
    {
        Objects.Instance.Audios[JumpRightSound].Play();
    }

    public void ShowIntertitialAd()
    {
        AdsController.InsterstitialGoster();
    }

    //Match

    public void StartOnePlayer()
    {
        StartMatch(true);
    }

    public void StartTwoPlayer()
    {
        StartMatch(false);
    }

    public void ReMatch()
    {
        StartMatch(onePlayer);
    }

    void StartMatch(bool bot)
    {
        // This clears the last match first: its running step, bot, maps, stars and scores.
        StopGame();
        Objects o = Objects.Instance;
        // This must be set before any LeftTeam call, because LeftTeam reads it.
        onePlayer = bot;
        leftGoals = 0;
        rightGoals = 0;
        if (ChallengeMode)
        {
            // The run carries on only after a won match or a rewarded ad.
            if (!keepChallengeScore)
                challengeScore = 0;
            keepChallengeScore = false;
        }

        leftPlayer = Pick(LeftTeam(o.BlackPlayer, o.RedPlayer), LeftTeam(o.BlackPlayerGirl, o.RedPlayerGirl)).GetComponent<PlayerSol>();
        rightPlayer = Pick(o.BluePlayer, o.BluePlayerGirl).GetComponent<PlayerSag>();
        SetActive(true, LeftTeam(o.Black, o.Red), o.Blue, LeftTeam(o.BlackCastle, o.RedCastle), o.BlueCastle, o.Ball, o.RightButton1, o.RightButton2);
        GameObject[] maps = Options.IceLevel ? o.IceMaps : o.Maps;
        // The maximum of Random.Range with ints is exclusive, so any map can be picked.
        maps[Random.Range(0, maps.Length)].SetActive(true);
        o.Wind.SetActive(Options.Wind);
        if (bot)
        {
            BotController.Instance.Player = leftPlayer;
            BotController.Instance.StartBot();
        }
        else
            SetActive(true, o.LeftButton1, o.LeftButton2);
        Run(Round());
    }

    public void StopGame()
    {
        if (step != null)
            StopCoroutine(step);
        BotController.Instance.StopBot();
        readyButton = false;
        Objects o = Objects.Instance;
        SetActive(false, bodies);
        SetActive(false, o.BlueCastle, o.RedCastle, o.BlackCastle, o.Wind, o.Ready, o.Play, o.Out, o.Rematch,
            o.Blue, o.Red, o.Black, o.BlueScores, o.RedScores, o.BlackScores, o.BlueScore, o.RedScore, o.BlackScore,
            o.BlueWins, o.BlueWinsText, o.RedWins, o.RedWinsText, o.BlackWins, o.BlackWinsText,
            o.RightButton1, o.RightButton2, o.LeftButton1, o.LeftButton2);
        SetActive(false, o.Maps);
        SetActive(false, o.IceMaps);
        SetActive(false, blueStars);
        SetActive(false, redStars);
        SetActive(false, blackStars);
    }

    IEnumerator Round()
    {
        readyButton = false;
        for (int i = 0; i < bodies.Length; i++)
        {
            bodies[i].transform.position = starts[i];
            Rigidbody2D body = bodies[i].GetComponent<Rigidbody2D>();
            body.velocity = Vector2.zero;
            body.angularVelocity = 0;
        }
        // Random.Range(0, 2) gives 0 or 1, so each round blows left or right at full WindForce.
        wind = Random.Range(0, 2) == 0 ? -WindForce : WindForce;

        Objects.Instance.Ready.SetActive(true);
        // Ready shows for one second, then Play for one second, and only then does play begin.
        yield return new WaitForSeconds(1f);
        Objects.Instance.Ready.SetActive(false);
        Objects.Instance.Play.SetActive(true);
        yield return new WaitForSeconds(1f);
        Objects.Instance.Play.SetActive(false);
        readyButton = true;
    }

    public void RightScores()
    {
        Goal(false);
    }

    public void LeftScores()
    {
        Goal(true);
    }

    void Goal(bool left)
    {
        // Only the first goal or Out of a round counts. Later contacts wait for the next Round.
        if (!readyButton)
            return;
        readyButton = false;
        Objects o = Objects.Instance;
        int goals = left ? ++leftGoals : ++rightGoals;
        // In one player mode the left side is Black, so its goals light the black stars.
        GameObject[] stars = left ? (onePlayer ? blackStars : redStars) : blueStars;
        // In endless mode a sixth goal lights no star, but the score text keeps counting.
        if (goals <= stars.Length)
            stars[goals - 1].SetActive(true);
        GameObject score = left ? LeftTeam(o.BlackScore, o.RedScore) : o.BlueScore;
        score.SetActive(true);
        SetText(score, goals.ToString());
        // Reaching 5 goals ends the match after the banner. For example, Blue's fifth goal leads
        // to EndMatch(false).
        Run(Banner(left ? LeftTeam(o.BlackScores, o.RedScores) : o.BlueScores, goals >= GoalsToWin && !Options.Endless, left));
    }

    public void Out()
    {
        if (!readyButton)
            return;
        readyButton = false;
        // An Out scores nothing, and the round starts again after the banner.
        Run(Banner(Objects.Instance.Out, false, false));
    }

    IEnumerator Banner(GameObject banner, bool matchOver, bool leftWon)
    {
        banner.SetActive(true);
        yield return new WaitForSeconds(1f);
        banner.SetActive(false);
        if (matchOver)
            EndMatch(leftWon);
        else
            Run(Round());
    }

    void EndMatch(bool leftWon)
    {
        readyButton = false;
        BotController.Instance.StopBot();
        Objects o = Objects.Instance;
        if (leftWon)
            SetActive(true, LeftTeam(o.BlackWins, o.RedWins), LeftTeam(o.BlackWinsText, o.RedWinsText));
        else
            SetActive(true, o.BlueWins, o.BlueWinsText);

        if (ChallengeMode)
            Run(ChallengeEnd(!leftWon));
        else
            o.Rematch.SetActive(true);
    }

    // In challenge mode the player is the right side.
    IEnumerator ChallengeEnd(bool won)
    {
        yield return new WaitForSeconds(1f);
        Objects o = Objects.Instance;
        UIController.Instance.Panel(o.GameEndPanel);
        keepChallengeScore = won;
        if (won)
            challengeScore++;
        // The ad is offered only after a loss, and only when a rewarded ad is ready.
        o.GameEnd_RewardedAdButton.SetActive(!won && AdsController.RewardedAdReady());
        SetText(o.GameEnd_MatchScore, leftGoals + " - " + rightGoals);
        SetText(o.GameEnd_Score, challengeScore.ToString());
        SetText(o.GameEnd_BestScore, System.Math.Max(challengeScore, BestScore).ToString());
        SetText(o.GameEnd_Status, won ? "You Win" : "You Lose");
        // Only a new best is pushed. BestScore itself is not changed here.
        if (challengeScore > BestScore)
            GPGSController.Instance.PushScore(challengeScore);
    }

    public void AfterRewarded()
    {
        keepChallengeScore = true;
        Objects.Instance.GameEnd_RewardedAdButton.SetActive(false);
        SetText(Objects.Instance.GameEnd_Status, "Continue");
    }

    //Buttons: presses count only during a round, releases always, so no leg stays up.

    public void RightPress1()
    {
        if (readyButton)
            rightPlayer.PressLeft();
    }

    public void RightPress2()
    {
        if (readyButton)
            rightPlayer.PressRight();
    }

    public void LeftPress1()
    {
        if (readyButton)
            leftPlayer.PressLeft();
    }

    public void LeftPress2()
    {
        if (readyButton)
            leftPlayer.PressRight();
    }

    public void RightRelease1()
    {
        // The player is null before the first match, and a release may come at any time.
        if (rightPlayer)
            rightPlayer.ReleaseLeft();
    }

    public void RightRelease2()
    {
        if (rightPlayer)
            rightPlayer.ReleaseRight();
    }

    public void LeftRelease1()
    {
        if (leftPlayer)
            leftPlayer.ReleaseLeft();
    }

    public void LeftRelease2()
    {
        if (leftPlayer)
            leftPlayer.ReleaseRight();
    }

    //Helpers

    // One match step (a round, a banner, the challenge end) runs at a time; StopGame stops it.
    void Run(IEnumerator next)
    {
        // Starting a step always stops the one before it.
        if (step != null)
            StopCoroutine(step);
        step = next;
        StartCoroutine(step);
    }

    GameObject LeftTeam(GameObject black, GameObject red)
    {
        return onePlayer ? black : red;
    }

    static GameObject Pick(GameObject one, GameObject other)
    {
        GameObject picked = Random.Range(0, 2) == 0 ? one : other;
        picked.SetActive(true);
        return picked;
    }

    static void SetActive(bool active, params GameObject[] objects)
    {
        foreach (GameObject o in objects)
            o.SetActive(active);
    }

    static void SetText(GameObject o, string text)
    {
        o.GetComponent<TextMeshProUGUI>().text = text;
    }
}
