// Stand-in for the AdMob plugin (not AdMob): there is no ad network, so an interstitial always
// loads, and showing it is logged.
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
	}

	public class AdRequest
	{
	}
}

namespace GoogleMobileAds.Common
{
	internal class InterstitialStandIn : IGoogleMobileAdsInterstitialClient
	{
		string adUnitId;
		bool loaded;

		public void CreateInterstitialAd (string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd (AdRequest request)
		{
			// Loads at once with no request made; the real plugin fetches the ad and reports
			// loading later.
			loaded = true;
		}

		public bool IsLoaded ()
		{
			return loaded;
		}

		public void ShowInterstitial ()
		{
			Debug.Log ("AdMob interstitial shown (" + adUnitId + ")");
		}

		public void DestroyInterstitial ()
		{
			loaded = false;
		}
	}
}

public class GoogleMobileAdsDemoScript
{
	static IGoogleMobileAdsInterstitialClient interstitial;

	public static void RequestInterstitial ()
	{
		interstitial = new InterstitialStandIn ();
		interstitial.CreateInterstitialAd ("interstitial");
		interstitial.LoadAd (new AdRequest ());
	}

	public static void ShowInterstitial ()
	{
		if (interstitial.IsLoaded ())
			interstitial.ShowInterstitial ();
	}
}
