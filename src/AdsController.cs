/*
 * Manages the app's ad networks from one persistent object: AdMob interstitials and native views,
 * Unity Ads video placements, and AppLovin interstitials and rewarded ads. Awake keeps a single
 * instance across scene loads. Start initialises each network and begins a coroutine that waits
 * for the AdMob settings flag before loading the interstitial again. Static calls such as
 * InsterstitialGoster and Rewarded go through that instance and choose a network by the US and
 * Type fields and by the Controller singleton's ADS flag. Rewards from Unity Ads and AppLovin both
 * end in Controller.AfterRewarded, and a closed or failed ad starts the next load.
 */
using System.Collections;
using System.Collections.Generic;
using GoogleMobileAds.Api;
using UnityEngine;

public class AdsController : MonoBehaviour
{
	/// <summary>
	/// When true, interstitials are tried in the order AdMob, Unity Ads video, AppLovin, and Type
	/// is ignored.
	/// </summary>
	public static bool US;
	public static int GameCount;
	/// <summary>
	/// Read only when US is false: 6 tries Unity Ads video before AppLovin, 7 tries AppLovin first,
	/// and any other value shows no interstitial.
	/// </summary>
	public static int Type;
	/// <summary>
	/// Polled every frame by AdmobReklamAl; the AdMob interstitial is rebuilt only once something
	/// sets this to true.
	/// </summary>
	public static bool AdmobApiReady;
	/// <summary>
	/// When true, AdmobReklamAl builds the interstitial with ApiAdmobId instead of interstitialID.
	/// </summary>
	public static bool DifferentAdmobId;
	public static string ApiAdmobId = string.Empty;
	/// <summary>
	/// While false, the loaded and opened handlers hide native views as soon as those events fire.
	/// </summary>
	public static bool ShowNativeAd;
	/// <summary>
	/// The one surviving controller; the static entry points go through it, and all except Rewarded
	/// return early while it is null.
	/// </summary>
	private static AdsController instance;

	private string bannerID;
	private bool admobShowed;
	private BannerView bannerReklam;
	private InterstitialAd interstitialReklam;
	private NativeExpressAdView nativeExpressAdViewYellow;
	private NativeExpressAdView nativeExpressAdViewBlue;
	private bool nativeAdReady;
	/// <summary>
	/// While true, every AdMob request is built with testDeviceID added as a test device.
	/// </summary>
	private bool testMod = true;
	private string testDeviceID = string.Empty;
	private string interstitialID = "YOUR_ADMOB_INTERSTITIAL_ID";
	private string nativeAdsIDYellow = string.Empty;
	private string nativeAdsIDBlue = string.Empty;

	/// <summary>
	/// Keeps the first controller alive across scene loads and destroys the GameObject of any later
	/// copy, so the ad SDKs are set up by one object only.
	/// </summary>
	private void Awake()
	{
		if (instance == null)
		{
			instance = this;
			DontDestroyOnLoad(this);
		}		else if (this != instance)
		{
			Destroy(gameObject);
			return;
		}
	}

	private void Start()
	{
		// A duplicate whose destruction is still pending skips all initialisation.
		if (this != instance)
		{
			return;
		}
		// Requests ad settings from the ApiCall singleton; the coroutine started below separately
		// waits for AdmobApiReady.
		SingletonComponent<ApiCall>.Instance.GetAdApi();
		ShowNativeAd = false;
		// Starts loading an interstitial with the default ID at once; AdmobReklamAl replaces it
		// after AdmobApiReady becomes true.
		InterstitialReklamAl();
		StartCoroutine(AdmobReklamAl());
		// Names the object that AppLovin events are sent to, then preloads an interstitial and a
		// rewarded ad so both are ready on first request.
		AppLovin.SetUnityAdListener("Controllers");
		AppLovin.InitializeSdk();
		AppLovin.PreloadInterstitial();
		AppLovin.LoadRewardedInterstitial();
		// The second argument turns Unity Ads test mode off.
		UnityEngine.Advertisements.Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
	}

	/// <summary>
	/// Matches event names by substring, in this order: an approved reward pays out and reloads the
	/// rewarded ad, load results for rewarded ads are ignored, a hidden rewarded ad reloads it, and
	/// a hidden interstitial preloads the next one. For example, "HIDDENREWARDED" reloads only the
	/// rewarded ad and never the interstitial.
	/// </summary>
	private void onAppLovinEventReceived(string ev)
	{
		if (ev.Contains("REWARDAPPROVEDINFO"))
		{
			afterRewarded();
			AppLovin.LoadRewardedInterstitial();
		}
		else if (!ev.Contains("LOADEDREWARDED") && !ev.Contains("LOADREWARDEDFAILED"))
		{
			if (ev.Contains("HIDDENREWARDED"))
			{
				AppLovin.LoadRewardedInterstitial();
			}
			else if (ev.Contains("HIDDENINTER"))
			{
				AppLovin.PreloadInterstitial();
			}
		}
	}

	/// <summary>
	/// Pays the reward for every result, because the result value is never examined.
	/// </summary>
	private void HandleShowResult(UnityEngine.Advertisements.ShowResult result)
	{
		afterRewarded();
	}

	/// <summary>
	/// Common end point for rewarded ads from both Unity Ads and AppLovin.
	/// </summary>
	private void afterRewarded()
	{
		SingletonComponent<Controller>.Instance.AfterRewarded();
	}

	private void BannerReklamAl()
	{
	}

	/// <summary>
	/// Destroys any previous interstitial, creates a new one with the default ID, wires its events
	/// and starts loading it. InterstitialDelegate calls this on close, so closing an interstitial
	/// starts the next load.
	/// </summary>
	private void InterstitialReklamAl()
	{
		if (interstitialReklam != null)
		{
			interstitialReklam.Destroy();
		}
		interstitialReklam = new InterstitialAd(interstitialID);
		// Removing a handler before adding it keeps it from being attached twice.
		interstitialReklam.OnAdClosed -= InterstitialDelegate;
		interstitialReklam.OnAdClosed += InterstitialDelegate;
		interstitialReklam.OnAdOpening -= InterstitialOnAdOpening;
		interstitialReklam.OnAdOpening += InterstitialOnAdOpening;
		interstitialReklam.OnAdLeavingApplication += InterstitialOnAdLeavingApp;
		AdRequest request;
		if (testMod)
		{
			request = new AdRequest.Builder().AddTestDevice(testDeviceID).Build();
		}
		else
		{
			request = new AdRequest.Builder().Build();
		}
		// Loading is asynchronous; IsLoaded in InsterstitialCoroutine reports when it has
		// finished.
		interstitialReklam.LoadAd(request);
	}

	private void NaviteAdsReklamAl(NativeAdTemplate template)
	{
	}

	/// <summary>
	/// The yellow and blue handlers share nativeAdReady: loaded sets it, while opened, closed and
	/// failed clear it, and closed or failed ask NaviteAdsReklamAl for a new ad of the same
	/// template.
	/// </summary>
	private void HandleOnAdOpenedYellow(object sender, System.EventArgs e)
	{
		nativeAdReady = false;
		if (!ShowNativeAd)
		{
			nativeExpressAdViewYellow.Hide();
		}
	}

	private void HandleOnAdLeavingApplicationYellow(object sender, System.EventArgs e)
	{
		nativeExpressAdViewYellow.Hide();
	}

	private void HandleOnAdClosedYellow(object sender, System.EventArgs e)
	{
		nativeAdReady = false;
		NaviteAdsReklamAl(NativeAdTemplate.Yellow);
	}

	private void HandleOnAdFailedToLoadYellow(object sender, AdFailedToLoadEventArgs e)
	{
		nativeAdReady = false;
		NaviteAdsReklamAl(NativeAdTemplate.Yellow);
	}

	private void HandleOnAdLoadedYellow(object sender, System.EventArgs e)
	{
		nativeAdReady = true;
		if (!ShowNativeAd)
		{
			nativeExpressAdViewYellow.Hide();
		}
	}

	private void HandleOnAdOpenedBlue(object sender, System.EventArgs e)
	{
		nativeAdReady = false;
		if (!ShowNativeAd)
		{
			nativeExpressAdViewBlue.Hide();
		}
	}

	private void HandleOnAdLeavingApplicationBlue(object sender, System.EventArgs e)
	{
		nativeExpressAdViewBlue.Hide();
	}

	private void HandleOnAdClosedBlue(object sender, System.EventArgs e)
	{
		nativeAdReady = false;
		NaviteAdsReklamAl(NativeAdTemplate.Blue);
	}

	private void HandleOnAdFailedToLoadBlue(object sender, AdFailedToLoadEventArgs e)
	{
		nativeAdReady = false;
		NaviteAdsReklamAl(NativeAdTemplate.Blue);
	}

	private void HandleOnAdLoadedBlue(object sender, System.EventArgs e)
	{
		nativeAdReady = true;
		if (!ShowNativeAd)
		{
			nativeExpressAdViewBlue.Hide();
		}
	}

	public void InterstitialDelegate(object sender, System.EventArgs args)
	{
		InterstitialReklamAl();
	}

	public void InterstitialOnAdOpening(object sender, System.EventArgs args)
	{
	}

	public void InterstitialOnAdLeavingApp(object sender, System.EventArgs args)
	{
	}

	/// <summary>
	/// Creates the banner on first use; if the field is still null afterwards, nothing is shown.
	/// </summary>
	public static void BannerGoster()
	{
		if (instance == null)
		{
			return;
		}
		if (instance.bannerReklam == null)
		{
			instance.BannerReklamAl();
		}
		if (instance.bannerReklam == null)
		{
			return;
		}
		instance.bannerReklam.Show();
	}

	/// <summary>
	/// Does nothing until a banner exists.
	/// </summary>
	public static void BannerGizle()
	{
		if (instance == null)
		{
			return;
		}
		if (instance.bannerReklam == null)
		{
			return;
		}
		instance.bannerReklam.Hide();
	}

	/// <summary>
	/// Makes sure an interstitial exists, then starts InsterstitialCoroutine, which waits one frame
	/// before choosing a network.
	/// </summary>
	public static void InsterstitialGoster()
	{
		if (instance == null)
		{
			return;
		}
		if (instance.interstitialReklam == null)
		{
			instance.InterstitialReklamAl();
		}
		instance.StopCoroutine(instance.InsterstitialCoroutine());
		instance.StartCoroutine(instance.InsterstitialCoroutine());
	}

	public static void NativeAdGoster(NativeAdTemplate template)
	{
	}

	public static void NativeAdGizle()
	{
	}

	public static void ShowChartboostVideo()
	{
	}

	/// <summary>
	/// Runs once from Start. It waits frame by frame for AdmobApiReady, then replaces
	/// interstitialReklam with a new AdMob interstitial. That interstitial uses ApiAdmobId when
	/// DifferentAdmobId is set and interstitialID otherwise, with the same event wiring and
	/// test-device rule as InterstitialReklamAl.
	/// </summary>
	private IEnumerator AdmobReklamAl()
	{
		while (!AdmobApiReady)
		{
			yield return null;
		}
		if (DifferentAdmobId)
		{
			interstitialReklam = new InterstitialAd(ApiAdmobId);
			interstitialReklam.OnAdClosed -= InterstitialDelegate;
			interstitialReklam.OnAdClosed += InterstitialDelegate;
			interstitialReklam.OnAdOpening -= InterstitialOnAdOpening;
			interstitialReklam.OnAdOpening += InterstitialOnAdOpening;
			interstitialReklam.OnAdLeavingApplication += InterstitialOnAdLeavingApp;
			AdRequest request;
			if (testMod)
			{
				request = new AdRequest.Builder().AddTestDevice(testDeviceID).Build();
			}
			else
			{
				request = new AdRequest.Builder().Build();
			}
			interstitialReklam.LoadAd(request);
		}
		else
		{
			interstitialReklam = new InterstitialAd(interstitialID);
			interstitialReklam.OnAdClosed -= InterstitialDelegate;
			interstitialReklam.OnAdClosed += InterstitialDelegate;
			interstitialReklam.OnAdOpening -= InterstitialOnAdOpening;
			interstitialReklam.OnAdOpening += InterstitialOnAdOpening;
			interstitialReklam.OnAdLeavingApplication += InterstitialOnAdLeavingApp;
			AdRequest request;
			if (testMod)
			{
				request = new AdRequest.Builder().AddTestDevice(testDeviceID).Build();
			}
			else
			{
				request = new AdRequest.Builder().Build();
			}
			interstitialReklam.LoadAd(request);
		}
		yield return null;
	}

	/// <summary>
	/// Shows at most one interstitial, and Controller.ADS being true blocks AdMob and AppLovin but
	/// not Unity Ads video. Example: with US false, Type 7, ADS true and the video placement ready,
	/// the Unity Ads video plays; if the video is not ready, nothing is shown.
	/// </summary>
	private IEnumerator InsterstitialCoroutine()
	{
		yield return null;
		if (US)
		{
			if (!SingletonComponent<Controller>.Instance.ADS && interstitialReklam.IsLoaded())
			{
				interstitialReklam.Show();
			}			else if (UnityEngine.Advertisements.Advertisement.IsReady("video"))
			{
				UnityEngine.Advertisements.Advertisement.Show("video");
			}			else if (!SingletonComponent<Controller>.Instance.ADS && AppLovin.HasPreloadedInterstitial())
			{
				AppLovin.ShowInterstitial();
			}
		}		else if (Type == 6)
		{
			if (UnityEngine.Advertisements.Advertisement.IsReady("video"))
			{
				UnityEngine.Advertisements.Advertisement.Show("video");
			}			else if (!SingletonComponent<Controller>.Instance.ADS && AppLovin.HasPreloadedInterstitial())
			{
				AppLovin.ShowInterstitial();
			}
		}		else if (Type == 7)
		{
			if (!SingletonComponent<Controller>.Instance.ADS && AppLovin.HasPreloadedInterstitial())
			{
				AppLovin.ShowInterstitial();
			}			else if (UnityEngine.Advertisements.Advertisement.IsReady("video"))
			{
				UnityEngine.Advertisements.Advertisement.Show("video");
			}
		}
	}

	/// <summary>
	/// Waits until a native view has loaded, then shows the requested template unless
	/// Controller.ADS is set. Because nativeAdReady is shared, a loaded yellow view also ends a
	/// wait for blue.
	/// </summary>
	private IEnumerator NativeAdCoroutine(NativeAdTemplate template)
	{
		while (!nativeAdReady)
		{
			yield return null;
		}
		if (template == NativeAdTemplate.Yellow && !SingletonComponent<Controller>.Instance.ADS)
		{
			nativeExpressAdViewYellow.Show();
		}		else if (template == NativeAdTemplate.Blue && !SingletonComponent<Controller>.Instance.ADS)
		{
			nativeExpressAdViewBlue.Show();
		}
	}

	/// <summary>
	/// Checks the same two sources in the same order as showRewarded, so true means showRewarded
	/// finds a ready source at that moment.
	/// </summary>
	public static bool RewardedAdReady()
	{
		if (UnityEngine.Advertisements.Advertisement.IsReady("rewardedVideo"))
		{
			return true;
		}
		if (AppLovin.IsIncentInterstitialReady())
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Requires Awake to have run, because instance is used here without a null check.
	/// </summary>
	public static void Rewarded()
	{
		instance.showRewarded();
	}

	/// <summary>
	/// Prefers the Unity Ads rewarded placement, whose callback pays out, and falls back to
	/// AppLovin, whose reward arrives as an event in onAppLovinEventReceived.
	/// </summary>
	private void showRewarded()
	{
		if (UnityEngine.Advertisements.Advertisement.IsReady("rewardedVideo"))
		{
			UnityEngine.Advertisements.ShowOptions options = new UnityEngine.Advertisements.ShowOptions
			{
				resultCallback = HandleShowResult
			};
			UnityEngine.Advertisements.Advertisement.Show("rewardedVideo", options);
		}else if (AppLovin.IsIncentInterstitialReady())
		{
			AppLovin.ShowRewardedInterstitial();
		}
	}
}
