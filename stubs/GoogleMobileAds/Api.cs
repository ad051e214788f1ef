// Stand-in for the Google Mobile Ads SDK: not the ad service. An interstitial loads when asked,
// and a shown one prints, opens and is closed at once, so OnAdClosed fires as in the real SDK.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public Builder AddTestDevice(string deviceId) { return this; }
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
        public void LoadAd(AdRequest request) { loaded = true; }
        public bool IsLoaded() { return loaded; }
        public void Destroy() { loaded = false; }

        public void Show()
        {
            if (!loaded)
                return;
            loaded = false;
            Console.WriteLine("[AdMob] interstitial " + adUnitId + " shown");
            if (OnAdOpening != null)
                OnAdOpening(this, EventArgs.Empty);
            if (OnAdClosed != null)
                OnAdClosed(this, EventArgs.Empty);
        }
    }

    // The game never creates a banner or a native ad; these only let its fields compile.
    public class BannerView
    {
        public void Show() { }
        public void Hide() { }
    }

    public class NativeExpressAdView
    {
        public void Show() { }
        public void Hide() { }
    }
}
