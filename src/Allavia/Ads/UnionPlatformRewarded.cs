/*
 * Keeps at most one rewarded video loaded and loads the next after every close. Init stores the
 * AdNative and ad-event callback and starts the first load; each load sends
 * REWARDED_AD_LOAD_REQUEST, then asks the SDK with a slot built from the platform's code id, and a
 * loaded video is held with this object as its interaction listener. Showing takes the held video
 * and stores the result callback, and the close hands that callback the verified flag. A load
 * error is only logged, so nothing is held and a show answers false.
 */
using ByteDance.Union;
using UnityEngine;

namespace Allavia.Ads {
	/// <summary>
	/// Loads and shows rewarded video ads; the next video is loaded as each one closes.
	/// </summary>
	public class UnionPlatformRewarded : MonoBehaviour, IRewardVideoAdListener, IRewardAdInteractionListener {
		public string androidID;
		public string iosID;
		public Vector2 imageAcceptedSize = new Vector2(600, 257);
		public AdOrientation adOrientation;

		AdNative mAdNative;
		RewardVideoAd mRewardVideoAd;
		OnAdEventCallback mOnAdEvent;

		RewardedResultCallback mRewardedResultCallback;
		bool mRewardVerified;

		/// <summary>
		/// The iOS id on the iPhone player, the Android id on any other platform.
		/// </summary>
		public string codeId { get => Application.platform == RuntimePlatform.IPhonePlayer ? iosID : androidID; }

		public bool IsRewardedAdAvailable { get => mRewardVideoAd != null; }


		public void Init(AdNative adNative, OnAdEventCallback onAdEvent) {
			mOnAdEvent = onAdEvent;
			mAdNative = adNative;
			// Both fields are set first because the load sends an event through mOnAdEvent and
			// calls mAdNative straight away.
			LoadRewardVideoAd();
		}

		void LoadRewardVideoAd() {
			SendAdEvent(AdEventType.REWARDED_AD_LOAD_REQUEST);

			AdSlot adSlot = new AdSlot.Builder()
				.SetCodeId(codeId)
				.SetSupportDeepLink(true)
				.SetImageAcceptedSize((int)imageAcceptedSize.x, (int)imageAcceptedSize.y)
				.SetOrientation(adOrientation)
				.Build();

			mAdNative.LoadRewardVideoAd(adSlot, this);
		}

		/// <summary>
		/// The callback is told at close whether the reward was verified; the video is dropped
		/// before it shows, so the next one loaded then is kept.
		/// </summary>
		public void ShowRewardedAd(string placement, RewardedResultCallback callback) {
			if (mRewardVideoAd == null) {
				Debug.LogError("[UnionPlatformRewarded] Ad not loaded");
				callback(false);
				return;
			}
			Debug.Log("[UnionPlatformRewarded] Show rewarded ad: " + placement);
			var rewardVideoAd = mRewardVideoAd;
			mRewardVideoAd = null;
			mRewardedResultCallback = callback;
			// Reset for each show, since the close reports whatever OnRewardVerify last set; with
			// no verify call the result is false.
			mRewardVerified = false;
			rewardVideoAd.ShowRewardVideoAd();
		}

		public void OnError(int code, string message) {
			Debug.LogError("[UnionPlatformRewarded] Error: code = " + code + " - " + message);
		}

		public void OnRewardVideoAdLoad(RewardVideoAd ad) {
			ad.SetRewardAdInteractionListener(this);
			mRewardVideoAd = ad;
		}

		public void OnAdShow() {
			Debug.Log("[UnionPlatformRewarded] Ad shown");
		}

		public void OnRewardVerify(bool rewardVerify) {
			mRewardVerified = rewardVerify;
		}

		public void OnAdClose() {
			var callback = mRewardedResultCallback;
			mRewardedResultCallback = null;
			// The callback is cleared before it runs, so a further close with no show pending
			// invokes nothing but still loads.
			callback?.Invoke(mRewardVerified);
			LoadRewardVideoAd();
		}

		void SendAdEvent(AdEventType eventType) {
			AdEventInfo adEvent = new AdEventInfo();

			adEvent.adType = AdType.Rewarded;
			adEvent.eventType = eventType;

			mOnAdEvent(adEvent);
		}

		public delegate void RewardedResultCallback(bool result);
	}
}
