/*
 * Checks which ad network shows an ad when a one-player game is left by its back button, as picked
 * by AdsController's static US and Type and by Controller.Instance.ADS. Each test loads the scene,
 * presses buttons through Do and reads the lines the ad code printed to the captured output.
 */
using System;
using System.IO;
using Xunit;

public class AdsTests : SceneTest
{
    [Fact]
    public void LeavingAGameShowsTheInterstitialOfTheAdSettings()
    {
        Load();
        Do("Main_OnePlayer", "Game_BackButton");

        Assert.True(O.Main.activeInHierarchy);
        Assert.Contains("[Unity Ads] video shown", output.ToString());
    }

    /// <summary>
    /// Each row is US, Type, ADS and the expected prefix: ADS true gives Unity Ads either way, and
    /// the last row expects no ad line at all.
    /// </summary>
    [Theory]
    [InlineData(true, 0, false, "[AdMob]")]
    [InlineData(true, 0, true, "[Unity Ads]")]
    [InlineData(false, 7, false, "[AppLovin]")]
    [InlineData(false, 7, true, "[Unity Ads]")]
    [InlineData(false, 3, false, null)]
    public void TheNetworkFollowsUSTypeAndADS(bool us, int type, bool ads, string shown)
    {
        Load();
        AdsController.US = us;
        AdsController.Type = type;
        Controller.Instance.ADS = ads;
        Do("Main_OnePlayer", "Game_BackButton");

        string ad = Array.Find(output.ToString().Split('\n'), l => l.Contains("] interstitial") || l.Contains("] video"));
        // A line such as "[AppLovin] interstitial shown" is cut after its first bracket to
        // "[AppLovin]"; no matching line compares as null.
        Assert.Equal(shown, ad == null ? null : ad.Substring(0, ad.IndexOf(']') + 1));
    }

    [Fact]
    public void AShownAppLovinInterstitialIsLoadedAgain()
    {
        Load();
        AdsController.Type = 7;
        Do("Main_OnePlayer", "Game_BackButton", "Main_OnePlayer", "Game_BackButton");

        // Two showings split the output into three pieces, so the count is 3 - 1 = 2.
        Assert.Equal(2, output.ToString().Split("[AppLovin] interstitial shown").Length - 1);
    }

    [Fact]
    public void TheAdMobIdOfTheAdSettingsIsLoadedOnceTheyAreRead()
    {
        string settings = Path.Combine(Path.GetTempPath(), "adapi-" + Environment.ProcessId + ".json");
        File.WriteAllText(settings, "{ \"US\": true, \"Type\": 6, \"DifferentAdmobId\": true, \"ApiAdmobId\": \"api-admob-id\" }");
        // A file URL is read by the UnityWebRequest stub, so these settings replace the default
        // ones before the first frames run.
        Load(new Uri(settings).AbsoluteUri);
        Do("Main_OnePlayer", "Game_BackButton");

        Assert.Contains("[AdMob] interstitial api-admob-id shown", output.ToString());
    }
}
