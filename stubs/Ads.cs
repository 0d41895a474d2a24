// Plain stand-in of the ad services (ConsoliAds, its utility wrapper and Chartboost): no ads are
// shown; each call prints its name and arguments.
using UnityEngine;

public class ConsoliAds
{
	public static readonly ConsoliAds Instance = new ConsoliAds();

	public void LogScreen(string screenName)
	{
		Debug.Log("LogScreen " + screenName);
	}
}

public static class ConsoliGSSUtills
{
	public static void showBanner()
	{
		Debug.Log("showBanner");
	}

	public static void showExitAd()
	{
		Debug.Log("showExitAd");
	}

	public static void showAd(int scene)
	{
		Debug.Log("showAd " + scene);
	}
}

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation();
	}

	public static class CBExternal
	{
		public static void showInterstitial(CBLocation location)
		{
			Debug.Log("showInterstitial");
		}
	}
}
