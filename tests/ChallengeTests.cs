/*
 * Plays challenge runs, in which the player's side wins a match by five goals into the black
 * castle and the run score counts matches won. A loss offers a rewarded ad that keeps the run; a
 * loss without it starts the run again from zero.
 */
using UnityEngine;
using Xunit;

public class ChallengeTests : SceneTest
{
    [Fact]
    public void AWinIsReportedAndALossCanBeKeptByARewardedAd()
    {
        Load();
        StartMatch("Main_Challenge");
        // A win reads 0 - 5, takes the run to 1, reports it and raises the main menu's best score.
        Goals("BlackCastle", 5);
        Assert.True(O.GameEndPanel.activeInHierarchy);
        Assert.Equal("0 - 5", Text(O.GameEnd_MatchScore));
        Assert.Equal("1", Text(O.GameEnd_Score));
        Assert.Equal("You Win", Text(O.GameEnd_Status));
        Assert.False(O.GameEnd_RewardedAdButton.activeInHierarchy);
        Assert.Contains("score 1 reported", output.ToString());
        Assert.Equal("Best Score: 1", Text(O.Main_Score));

        StartMatch("GameEnd_Rematch");
        Goals("BlueCastle", 5);
        Assert.Equal("You Lose", Text(O.GameEnd_Status));
        Assert.Equal("1", Text(O.GameEnd_Score));
        Assert.True(O.GameEnd_RewardedAdButton.activeInHierarchy);

        // The rewarded ad turns the loss into Continue, so the next win takes the run from 1 to 2.
        Do("GameEnd_PlayRewarded");
        Assert.Equal("Continue", Text(O.GameEnd_Status));
        Assert.False(O.GameEnd_RewardedAdButton.activeInHierarchy);
        StartMatch("GameEnd_Rematch");
        Goals("BlackCastle", 5);
        Assert.Equal("2", Text(O.GameEnd_Score));
        Assert.Equal("2", Text(O.GameEnd_BestScore));
    }

    [Fact]
    public void ALossWithoutTheAdStartsTheRunAgain()
    {
        Load();
        StartMatch("Main_Challenge");
        Goals("BlackCastle", 5);
        StartMatch("GameEnd_Rematch");
        Goals("BlueCastle", 5);
        StartMatch("GameEnd_Rematch");
        // With no ad after the loss, this win starts a new run at 1, and the best score stays 1.
        Goals("BlackCastle", 5);

        Assert.Equal("1", Text(O.GameEnd_Score));
        Assert.Equal("1", Text(O.GameEnd_BestScore));
    }

    [Fact]
    public void AppLovinsRewardPaysOutAndItsHiddenEventReloads()
    {
        Load();
        StartMatch("Main_Challenge");
        Goals("BlueCastle", 5);

        // Called directly, with no button, and afterwards the rewarded interstitial must be ready
        // again.
        AppLovin.ShowRewardedInterstitial();
        Assert.Equal("Continue", Text(O.GameEnd_Status));
        Assert.True(AppLovin.IsIncentInterstitialReady());
    }
}
