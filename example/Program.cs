using System;
using Allavia.Ads;
using UnityEngine;

/// <summary>
/// Does the host's part that Unity and the game do: creates the ads components as the scene holds
/// them, sets them going and calls the provider in the order a game would.
/// </summary>
public static class Program {
	public static void Main() {
		Screen.width = 1080;

		var interpreter = new UnionPlatformEventInerpreter();
		var provider = new UnionPlatformIntegration();
		provider.refs.bannerHandler = new UnionPlatformBanner() { androidID = "banner-android", iosID = "banner-ios" };
		provider.refs.fullScreenHandler = new UnionPlatformFullScreen() { androidID = "fullscreen-android", iosID = "fullscreen-ios" };
		provider.refs.rewardedHandler = new UnionPlatformRewarded() { androidID = "rewarded-android", iosID = "rewarded-ios" };

		Console.WriteLine("[Example] Save file: " + SaveSystem.DefaultPath);
		interpreter.Init();
		Console.WriteLine("[Example] Lifetime ads started/completed/clicked: " + interpreter.adsStartedLifeTime
			+ "/" + interpreter.adsCompletedLifeTime + "/" + interpreter.adsClickedLifeTime);
		provider.init(interpreter.ProcessAdEvent, "player-1");

		provider.showBanner();

		provider.loadInterstitial(delegate (bool result) {
			Console.WriteLine("[Example] Interstitial loaded: " + result);
			if (result) {
				provider.showInterstitial("level_end", delegate () {
					Console.WriteLine("[Example] Interstitial ended");
				});
			}
		});

		Console.WriteLine("[Example] Rewarded ad available: " + provider.isRewardedAdAvailable());
		provider.showRewardedAd("extra_life", delegate (RewardedAdResultData data) {
			Console.WriteLine("[Example] Rewarded result: " + data.placement + " - " + data.result);
		});

		provider.hideBanner();
	}
}
