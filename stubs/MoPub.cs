// Stand-in for the MoPub ads plug-in (MoPubAndroid, MoPubManager, MoPubAds, MoPubAdPosition): no ad
// service is reached. Banners and interstitials are only logged; a requested rewarded video reports itself
// loaded on a later frame, and showing it reports the reward.
using System;
using UnityEngine;

public enum MoPubAdPosition { Top }

public static class MoPubAndroid
{
	public static void initializeRewardedVideo()
	{
		Debug.Log("MoPub: rewarded video initialized");
	}

	public static void requestRewardedVideo(string adUnitId, object mediationSettings)
	{
		Engine.Later(() => { if (MoPubManager.onRewardedVideoLoadedEvent != null) MoPubManager.onRewardedVideoLoadedEvent(adUnitId); });
	}

	public static void showRewardedVideo(string adUnitId)
	{
		Debug.Log("MoPub: rewarded video shown");
		if (MoPubManager.onRewardedVideoReceivedRewardEvent != null) MoPubManager.onRewardedVideoReceivedRewardEvent(new MoPubManager.RewardedVideoData());
	}
}

public static class MoPubManager
{
	public class RewardedVideoData
	{
	}

	public static Action<string> onRewardedVideoLoadedEvent;
	public static Action<RewardedVideoData> onRewardedVideoReceivedRewardEvent;
}

public static class MoPubAds
{
	public static string _bannerAdUnitId = "banner";
	public static string _interstitialOnSelectionId = "interstitial-selection";
	public static string _interstitialOnGpEndId = "interstitial-gameplay-end";
	public static string _locSelectionScene = "selection";
	public static string _locGameOver = "game over";

	public static void initBanner(string adUnitId, MoPubAdPosition position)
	{
		Debug.Log("MoPub: banner at " + position);
	}

	public static void hideBanner(bool hide)
	{
		Debug.Log(hide ? "MoPub: banner hidden" : "MoPub: banner shown");
	}

	public static void loadAd(string adUnitId, string location)
	{
		Debug.Log("MoPub: interstitial loaded for " + location);
	}

	public static void showAd(string adUnitId, string location)
	{
		Debug.Log("MoPub: interstitial shown at " + location);
	}
}
