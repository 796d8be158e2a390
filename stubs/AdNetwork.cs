// Stand-in for the ad network's SDK: it shows no ad and prints a line for each request. A rewarded
// video pays only the reward set for it (the host's `reward N`, or a test), else it fails.
using System;
using UnityEngine;

public static class AdNetwork {
	public static Action<bool, string, int> onVideoResult;
	public static int? reward;

	public static void Configure() => Engine.Print("ads: set up");
	public static void LoadBanner() => Engine.Print("ads: banner load");
	public static void RemoveBanner() => Engine.Print("ads: banner removed");
	public static void ShowFullScreen(string place) => Engine.Print("ads: full-screen ad " + place);

	public static void ShowRewardedVideo() {
		Engine.Print("ads: rewarded video");
		int? paid = reward;
		reward = null;
		onVideoResult?.Invoke(paid != null, "points", paid ?? 0);
	}
}
