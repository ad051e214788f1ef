// Stand-in for the AppLovin SDK: not the ad service. It keeps which ads are loaded and sends its
// events by SendMessage("onAppLovinEventReceived") to the object named in SetUnityAdListener.
using System;
using UnityEngine;

public static class AppLovin
{
    static string listener;
    static bool interstitialLoaded;
    static bool rewardedLoaded;

    public static void SetUnityAdListener(string gameObjectName) { listener = gameObjectName; }
    public static void InitializeSdk() { }
    public static bool HasPreloadedInterstitial() { return interstitialLoaded; }
    public static bool IsIncentInterstitialReady() { return rewardedLoaded; }

    /// <summary>
    /// This loads at once and reports within the call, whereas the real SDK loads over the network
    /// and reports later.
    /// </summary>
    public static void PreloadInterstitial()
    {
        interstitialLoaded = true;
        Send("LOADEDINTER");
    }

    public static void LoadRewardedInterstitial()
    {
        rewardedLoaded = true;
        Send("LOADEDREWARDED");
    }

    public static void ShowInterstitial()
    {
        if (!interstitialLoaded)
            return;
        interstitialLoaded = false;
        Console.WriteLine("[AppLovin] interstitial shown");
        Send("DISPLAYEDINTER");
        Send("HIDDENINTER");
    }

    public static void ShowRewardedInterstitial()
    {
        if (!rewardedLoaded)
            return;
        rewardedLoaded = false;
        Console.WriteLine("[AppLovin] rewarded interstitial shown");
        Send("DISPLAYEDREWARDED");
        Send("REWARDAPPROVEDINFO");
        Send("HIDDENREWARDED");
    }

    static void Send(string ev)
    {
        GameObject target = listener == null ? null : GameObject.Find(listener);
        if (target)
            target.SendMessage("onAppLovinEventReceived", ev);
    }
}
