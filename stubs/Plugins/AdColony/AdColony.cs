// Stand-in for the AdColony video ads plug-in: a video is ready in every zone unless a test turns
// videos off with AdColony.VideosAvailable = false. Showing one prints its zone.
using UnityEngine;

public static class AdColony
{
	public static bool VideosAvailable = true;

	public static void Configure(string appVersion, string appId, params string[] zoneIds)
	{
		Debug.Log("AdColony configured: " + appVersion + ", app " + appId + ", zones " + string.Join(", ", zoneIds ?? new string[0]));
	}

	public static bool IsVideoAvailable(string zoneID)
	{
		return VideosAvailable;
	}

	public static void ShowVideoAd(string zoneID)
	{
		if (VideosAvailable)
			Debug.Log("AdColony video shown in zone " + zoneID);
		else
			Debug.Log("AdColony: no video to show in zone " + zoneID);
	}
}
