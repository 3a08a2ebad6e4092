// Stand-in for the Chartboost ads plug-in: an interstitial or the more-apps page is cached at once,
// and showing it logs that it was shown and closes it.
using System;

public static class Chartboost
{
	public static void cacheInterstitial(string iLocation)
	{
		ChartboostManager.didCacheInterstitialEvent?.Invoke(iLocation);
	}

	public static void showInterstitial(string iLocation)
	{
		UnityEngine.Debug.Log("Chartboost interstitial shown: " + iLocation);
		ChartboostManager.didFinishInterstitialEvent?.Invoke("closed");
	}

	public static void showMoreApps()
	{
		UnityEngine.Debug.Log("Chartboost more apps shown");
		ChartboostManager.didFinishMoreAppsEvent?.Invoke("closed");
	}
}

public static class ChartboostManager
{
	public static Action<string> didCacheInterstitialEvent;
	public static Action<string> didFinishInterstitialEvent;
	public static Action<string> didFinishMoreAppsEvent;
}
