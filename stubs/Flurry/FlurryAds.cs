// Stand-in for the Flurry ads plug-in: a fetched ad space has a video ready while the device has one
// to give (videoAvailable); displaying it plays the video to its end at once and dismisses it.
using System;

public static class FlurryAds
{
	public static bool videoAvailable = true;

	public static void fetchAdForSpace(string iAdSpace)
	{
		if (videoAvailable)
			FlurryManager.adAvailableForSpaceEvent?.Invoke(iAdSpace);
		else
			FlurryManager.adNotAvailableForSpaceEvent?.Invoke(iAdSpace);
	}

	public static void displayAdForSpace(string iAdSpace)
	{
		UnityEngine.Debug.Log("Flurry video shown: " + iAdSpace);
		FlurryManager.spaceDidDismissEvent?.Invoke(iAdSpace);
	}
}

public static class FlurryManager
{
	public static Action<string> adAvailableForSpaceEvent;
	public static Action<string> adNotAvailableForSpaceEvent;
	public static Action<string> spaceDidDismissEvent;
}
