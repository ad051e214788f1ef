/*
 * Plays a PlayerSol automatically with two self-restarting coroutines. One presses a random leg,
 * holds it for a random time and releases it, while the other releases the pressed leg every frame
 * that Pressing is true. Player must be assigned before StartBot, and nothing happens while
 * Controller.readyButton is false.
 */
using UnityEngine;

public class BotController : SingletonComponent<BotController> {
    [HideInInspector]
    public PlayerSol Player;
    [HideInInspector]
    public bool Pressing = false;

    /// <summary>
    /// Each restart stores its new enumerator here, so StopBot stops the loop that is currently
    /// running.
    /// </summary>
    System.Collections.IEnumerator jump1;
    System.Collections.IEnumerator jump2;

    bool botStart = false;
    bool rightLeg = false;

    int rnd;

    void Start()
    {
    
    }

    void Update()
    {
    }

    public void StartBot()
    {
        jump1 = BotJump1();
        StartCoroutine(jump1);

        jump2 = BotJump2();
        StartCoroutine(jump2);
    }
    /// <summary>
    /// Releases both legs before clearing Player so no leg stays pressed; the null checks allow
    /// calling this before StartBot.
    /// </summary>
    public void StopBot()
    {
        if (Player != null)
        {
            Player.ReleaseLeft();
            Player.ReleaseRight();
        }
        Player = null;
        if (jump1 != null)
        {
            StopCoroutine(jump1);
        }
        if (jump2 != null)
        {
            StopCoroutine(jump2);
        }
    }

    private void Jump()
    {
        if (SingletonComponent<Controller>.Instance.readyButton && Player != null)
        {
            // The integer range excludes 20, so 0 to 9 (half the cases) press the right leg and 10
            // to 19 the left; rightLeg records which leg Sit must release.
            rnd = Random.Range(0, 20);

            if (rnd < 10)
            {
                SingletonComponent<UIController>.Instance.PlayTouch(global::Player.left);
                Player.PressRight();
                rightLeg = true;
            }
            else
            {
                SingletonComponent<UIController>.Instance.PlayTouch(global::Player.left);
                Player.PressLeft();
                rightLeg = false;
            }
        }
    }

    private void Sit()
    {
        if (SingletonComponent<Controller>.Instance.readyButton && Player != null)
        {
            if (rightLeg)
            {
                Player.ReleaseRight();
            }
            else
            {
                Player.ReleaseLeft();
            }
        }
    }

    /// <summary>
    /// One cycle, traced with delays of 0.3, 2 and 1 seconds: the leg is pressed at 0.3 s, released
    /// at 2.3 s, and the next cycle starts at 3.3 s.
    /// </summary>
    System.Collections.IEnumerator BotJump1()
    {
        print("botJump1");
        float delay = Random.Range(0f, 0.6f);
        yield return new WaitForSeconds(delay);
        Jump();
        
        delay = Random.Range(0f, 3f);
        yield return new WaitForSeconds(delay);
        Sit();

        delay = Random.Range(0f, 1.5f);
        yield return new WaitForSeconds(delay);

        jump1 = BotJump1();
        StartCoroutine(jump1);
    }

    /// <summary>
    /// Checks Pressing once per frame, then restarts itself and updates jump2.
    /// </summary>
    System.Collections.IEnumerator BotJump2()
    {
        yield return null;
        if (Pressing)
        {
            Sit();
        }
        jump2 = BotJump2();
        StartCoroutine(jump2);
    }
}
