/*
 * Loads and shows interstitials as native ads, keeping the loaded ad in the shared adaptor rather
 * than in this object. LoadInterstitial answers false when the adaptor already holds ads.
 * Otherwise it stores the callback, reports a load request and asks AdNative for a native
 * full-screen video slot. The SDK then answers through OnNativeAdLoad or OnError. Init must run
 * first.
 */
using ByteDance.Union;
using UnityEngine;
using UnityEngine.Assertions;

namespace Allavia.Ads {
	public class UnionPlatformInterstitial : MonoBehaviour, INativeAdListener {
		public string androidID;
		public string iosID;
		public Vector2 imageAcceptedSize = new Vector2(600, 257);
		public bool supportDeepLink = true;
		public int adCount = 1;

		AdNative mAdNative;
		UnionPlatformAdaptor mPlatformAdaptor;

		OnInterstitialLoadResult mInterstitialLoadedCallback;
		OnAdEventCallback mOnAdEvent;

		public string CodeId { get => Application.platform == RuntimePlatform.IPhonePlayer ? iosID : androidID; }


		public void Init(AdNative adNative, UnionPlatformAdaptor platformAdaptor, OnAdEventCallback onAdEvent) {
			mOnAdEvent = onAdEvent;
			mAdNative = adNative;
			mPlatformAdaptor = platformAdaptor;
		}

		public void DisposeAds() {
			// This is the only method here that asks the adaptor to drop its ads; showing leaves
			// them in place.
			mPlatformAdaptor.DisposeAds();
		}

		public void LoadInterstitial(OnInterstitialLoadResult callback) {
			if (mPlatformAdaptor.AreAdsLoaded()) {
				if (callback != null) callback(false);
				Debug.LogError("[UnionPlatformInterstitial] LoadInterstitialAd: Ads loaded already");
				return;
			}

			SendAdEvent(AdEventType.INTERSTITIAL_AD_LOAD_REQUEST);

			mInterstitialLoadedCallback = callback;
			Debug.Log("(( load int: " + iosID + " ))");
			AdSlot adSlot = new AdSlot.Builder()
				.SetCodeId(CodeId)
				.SetSupportDeepLink(supportDeepLink)
				.SetNativeAdType(AdSlotType.FullScreenVideo)
				.SetAdCount(adCount)
				.SetImageAcceptedSize((int)imageAcceptedSize.x, (int)imageAcceptedSize.y)
				.Build();

			mAdNative.LoadNativeAd(adSlot, this);
		}

		public void ShowInterstitial(OnInterstitialEnd callback) {
			// The end callback runs right after the show call, not when the ad closes. It also
			// runs when nothing is loaded, so every call answers once.
			if (mPlatformAdaptor.AreAdsLoaded()) {
				SendAdEvent(AdEventType.INTERSTITIAL_AD_SHOW_REQUEST);
				mPlatformAdaptor.ShowNativeInterstitialAd();
				if (callback != null) callback();
				Debug.LogError("[UnionPlatformInterstitial] Need to do callback in right moment");
				return ;
			}
			Debug.LogError("[UnionPlatformInterstitial] ShowInterstitial: Ads not loaded");
			if (callback != null) callback();
		}

		public void OnError(int code, string message) {
			Debug.LogError("[UnionPlatformInterstitial] Error loading interstitials: " + code + " < > " + message);
			// On failure the callback hears before the load-failed event is sent; on success the
			// ready event comes first.
			mInterstitialLoadedCallback?.Invoke(false);
			SendAdEvent(AdEventType.INTERSTITIAL_AD_LOAD_FAILED);
		}

		public void OnNativeAdLoad(AndroidJavaObject list, NativeAd ad) {
			SendAdEvent(AdEventType.INTERSTITIAL_AD_READY);
			mPlatformAdaptor.OnNativeAdLoad(list, ad);
			mInterstitialLoadedCallback?.Invoke(true);
		}

		void SendAdEvent(AdEventType eventType) {
			AdEventInfo adEvent = new AdEventInfo();

			adEvent.adType = AdType.Interstitial;
			adEvent.eventType = eventType;

			mOnAdEvent(adEvent);
		}
	}
}
