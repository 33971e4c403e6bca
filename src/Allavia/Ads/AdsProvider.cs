/*
 * Declares what a game calls on an ads provider and the delegates that answer those calls. init
 * takes the ad-event callback and a custom user id, and each load or show call reports through the
 * delegate passed with it. A rewarded show answers with a RewardedAdResultData that pairs the
 * placement with whether the reward was given.
 */
using UnityEngine;

namespace Allavia.Ads {
	/// <summary>
	/// What the game asks of an ads provider; every ad event goes to the callback given to init.
	/// </summary>
	public abstract class AdsProvider : MonoBehaviour {
		public abstract void init(OnAdEventCallback onAdEvent, string customUserId);
		public abstract void showBanner();
		public abstract void hideBanner();
		public abstract void loadInterstitial(OnInterstitialLoadResult callback);
		public abstract void showInterstitial(string placement, OnInterstitialEnd callback);
		public abstract bool isRewardedAdAvailable();
		public abstract void showRewardedAd(string placement, OnRewardedAdResult callback);
	}

	public delegate void OnAdEventCallback(AdEventInfo eventInfo);
	public delegate void OnInterstitialLoadResult(bool result);
	public delegate void OnInterstitialEnd();
	public delegate void OnRewardedAdResult(RewardedAdResultData result);

	public class RewardedAdResultData {
		public string placement;
		public bool result;

		public RewardedAdResultData(string placement, bool result) {
			this.placement = placement;
			this.result = result;
		}
	}
}
