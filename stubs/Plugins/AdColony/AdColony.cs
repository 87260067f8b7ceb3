// Stand-in for the AdColony video ads plug-in: a video is ready in every zone unless a test turns
// videos off with AdColony.VideosAvailable = false. Showing one prints its zone, then tells
// OnVideoFinished whether the video was watched to the end: a test makes the player skip videos
// with AdColony.VideosSkipped = true.
using System;
using UnityEngine;

public static class AdColony
{
	public static bool VideosAvailable = true;
	public static bool VideosSkipped = false;
	public static Action<bool> OnVideoFinished;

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
			Debug.Log("AdColony video shown in zone " + zoneID + (VideosSkipped ? ", skipped" : string.Empty));
		else
			Debug.Log("AdColony: no video to show in zone " + zoneID);
		if (OnVideoFinished != null)
			OnVideoFinished(VideosAvailable && !VideosSkipped);
	}
}
