/*
 * Drives matches through typed commands: buttons, waits in seconds, and collide, leave and trigger
 * messages between named objects. A round shows Ready for about a second and then Play for about a
 * second, and only then do jumps, goals and outs count. A goal in one side's castle scores for the
 * other side. Five goals win the match unless Endless is on. Each player's character is one of a
 * pair, so InPlay picks the one the match turned on.
 */
using UnityEngine;
using Xunit;

public class MatchTests : SceneTest
{
    [Fact]
    public void OnePlayerTheBotMovesLeftAndTheRightButtonsJump()
    {
        Load();
        Do("Main_OnePlayer");
        Assert.True(O.Ready.activeInHierarchy);
        // Ready is gone after 1.1 seconds and Play after one more second, when the blue and black
        // sides are on the field.
        Do("wait 1.1");
        Assert.False(O.Ready.activeInHierarchy);
        Assert.True(O.Play.activeInHierarchy);
        Do("wait 1");
        Assert.False(O.Play.activeInHierarchy);
        Assert.True(O.Black.activeInHierarchy && O.BlackCastle.activeInHierarchy && O.Blue.activeInHierarchy);
        // One player has no left buttons, because the black side is played by the bot.
        Assert.False(O.LeftButton1.activeInHierarchy);

        GameObject blue = InPlay(O.BluePlayer, O.BluePlayerGirl);
        // Touching Ground first makes the character count as grounded, so the right button makes
        // it jump and swings the left leg backward.
        Do("collide " + blue.name + " Ground", "Game_RightButtonPress1");
        Assert.True(blue.GetComponent<Rigidbody2D>().velocity.y > 0);
        Assert.True(blue.GetComponent<PlayerSag>().LeftLeg.angularVelocity < 0);

        PlayerSol black = InPlay(O.BlackPlayer, O.BlackPlayerGirl).GetComponent<PlayerSol>();
        // After eight seconds the bot must have swung at least one leg of the black character.
        Do("wait 8");
        Assert.True(black.LeftLeg.angularVelocity != 0 || black.RightLeg.angularVelocity != 0);
    }

    [Fact]
    public void TwoPlayerTheLeftButtonsMoveTheLeftCharacter()
    {
        Load();
        // Two players put the red side and its buttons on the left.
        StartMatch("Main_TwoPlayer");
        Assert.True(O.Red.activeInHierarchy && O.RedCastle.activeInHierarchy && O.LeftButton2.activeInHierarchy);
        GameObject red = InPlay(O.RedPlayer, O.RedPlayerGirl);
        PlayerSol player = red.GetComponent<PlayerSol>();

        Do("collide " + red.name + " Ground", "Game_LeftButtonPress2");
        Assert.True(red.GetComponent<Rigidbody2D>().velocity.y > 0);
        // Pressing swings the right leg forward and releasing swings it back.
        Assert.True(player.RightLeg.angularVelocity > 0);
        Do("Game_LeftButtonRelease2");
        Assert.True(player.RightLeg.angularVelocity < 0);
    }

    [Fact]
    public void GoalsAddStarsAndFiveWinWithARematch()
    {
        Load();
        StartMatch("Main_TwoPlayer");
        // A goal in the red castle scores for blue and lights its first star on the right; a goal
        // in the blue castle lights red's on the left.
        Goals("RedCastle", 1);
        Assert.True(O.RightStarOne.activeInHierarchy);
        Assert.Equal("1", Text(O.BlueScore));
        Goals("BlueCastle", 1);
        Assert.True(O.LeftStarOne.activeInHierarchy);
        Assert.Equal("1", Text(O.RedScore));

        // Four more make five for blue: its win banner and Rematch show, and readyButton is off,
        // so play stops.
        Goals("RedCastle", 4);
        Assert.True(O.RightStarFive.activeInHierarchy);
        Assert.True(O.BlueWins.activeInHierarchy && O.BlueWinsText.activeInHierarchy && O.Rematch.activeInHierarchy);
        Assert.False(Controller.Instance.readyButton);

        // Rematch clears the stars and banners, and after Ready and Play the next goal counts from
        // 1 again.
        Do("Game_Rematch");
        Assert.False(O.RightStarOne.activeInHierarchy || O.BlueWins.activeInHierarchy || O.Rematch.activeInHierarchy);
        Do("wait 2.1");
        Goals("RedCastle", 1);
        Assert.Equal("1", Text(O.BlueScore));
    }

    [Fact]
    public void NothingCountsOutsideARound()
    {
        Load();
        Do("Main_TwoPlayer");
        GameObject blue = InPlay(O.BluePlayer, O.BluePlayerGirl);
        // The button is pressed but the round is still in Ready, so the jump, the goal and the out
        // are all ignored.
        Do("collide " + blue.name + " Ground", "Game_RightButtonPress1", "trigger RedCastle Ball", "collide OutLine Ball");

        Assert.Equal(0, blue.GetComponent<Rigidbody2D>().velocity.y);
        Assert.False(O.RightStarOne.activeInHierarchy || O.Out.activeInHierarchy);
    }

    [Fact]
    public void OutRestartsTheRoundWithNoGoal()
    {
        Load();
        StartMatch("Main_TwoPlayer");
        // The ball hitting OutLine shows Out, and 1.1 seconds later Ready starts the round again
        // with no star given.
        Do("collide OutLine Ball");
        Assert.True(O.Out.activeInHierarchy);
        Do("wait 1.1");
        Assert.True(O.Ready.activeInHierarchy);
        Assert.False(O.RightStarOne.activeInHierarchy || O.LeftStarOne.activeInHierarchy);
    }

    [Fact]
    public void EndlessPlaysOnPastFive()
    {
        Load();
        Do("Main_Options", "Options_Endless", "Options_Back");
        StartMatch("Main_TwoPlayer");
        // With Endless on, six goals give no win banner and play goes on.
        Goals("RedCastle", 6);

        Assert.Equal("6", Text(O.BlueScore));
        Assert.False(O.BlueWins.activeInHierarchy);
        Assert.True(Controller.Instance.readyButton);
    }

    [Fact]
    public void IceAndWindOptionsShapeTheMatch()
    {
        Load();
        Do("Main_Options", "Options_Icelevels", "Options_Wind", "Options_Back");
        StartMatch("Main_TwoPlayer");

        // Ice levels pick one of the two ice maps in place of the usual two.
        Assert.True(O.IceMaps[0].activeInHierarchy || O.IceMaps[1].activeInHierarchy);
        Assert.False(O.Maps[0].activeInHierarchy || O.Maps[1].activeInHierarchy);
        Assert.True(O.Wind.activeInHierarchy);
        Do("wait 0.5");
        // The stubbed Rigidbody2D moves only when called, so a nonzero horizontal speed after half
        // a second means the wind has pushed the ball.
        Assert.NotEqual(0, O.Ball.GetComponent<Rigidbody2D>().velocity.x);
    }

    [Fact]
    public void ACharacterInTheAirSwingsButDoesNotJump()
    {
        Load();
        StartMatch("Main_TwoPlayer");
        GameObject blue = InPlay(O.BluePlayer, O.BluePlayerGirl);
        // Leaving Ground puts the character in the air, so the press swings the right leg but
        // gives no upward speed.
        Do("collide " + blue.name + " Ground", "leave " + blue.name + " Ground", "Game_RightButtonPress2");

        Assert.Equal(0, blue.GetComponent<Rigidbody2D>().velocity.y);
        Assert.True(blue.GetComponent<PlayerSag>().RightLeg.angularVelocity < 0);
    }
}
