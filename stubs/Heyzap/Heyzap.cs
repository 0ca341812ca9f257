// Stand-in for the Heyzap plugin (not Heyzap): there is no ad network, so starting does nothing
// and showing an interstitial is logged.
using UnityEngine;

public class HeyzapAds
{
	public const int FLAG_NO_OPTIONS = 0;

	public static void start (string publisherId, int flags)
	{
	}
}

public class HZInterstitialAd
{
	public static void show (string tag)
	{
		Debug.Log ("Heyzap interstitial shown (" + tag + ")");
	}
}
