/*
 * Runs a banner load and show that, unlike the main banner handler, keeps ads that are already
 * loaded. If the adaptor holds any, the load callback is answered true at once without a new
 * request. A successful callback calls the adaptor's ShowBannerAd. OnNativeAdLoad then also calls
 * ShowNativeBanner, so one load ends with both show calls in that order. As a banner-ad listener,
 * OnBannerAdLoad restarts ShowBanner.
 */
using ByteDance.Union;
using UnityEngine;

namespace Allavia.Ads {
	public class UnionPlatformBannerTest : MonoBehaviour, IBannerAdListener, INativeAdListener {
		public string androidID;
		public string iosID;
		public Vector2 imageAcceptedSize = new Vector2(600, 150);

		public int adCount = 1;
		public bool supportDeepLink = true;

		AdNative mAdNative;
		UnionPlatformAdaptor mPlatformAdaptor;
		OnAdEventCallback mOnAdEvent;

		LoadBannerCallback mLoadBannerCallback;
		public string CodeId { get => Application.platform == RuntimePlatform.IPhonePlayer ? iosID : androidID; }


		public void Init(AdNative adNative, UnionPlatformAdaptor platformAdaptor, OnAdEventCallback onAdEvent)
		{
			mOnAdEvent = onAdEvent;
			mAdNative = adNative;
			mPlatformAdaptor = platformAdaptor;
		}

        public void ShowBanner()
        {
			SendAdEvent(AdEventType.BANNER_AD_SHOW_REQUEST);

			LoadNativeBannerAd(delegate (bool result) {
				if (result)
				{
					Debug.Log("Native Banner Load success");
					mPlatformAdaptor.ShowBannerAd();
				}
				else
				{
					Debug.Log("Native Banner Load FAIL");
				}
			});
        }

        public void DisposeAds()
        {
        	SendAdEvent(AdEventType.BANNER_AD_HIDE_REQUEST);
      		mPlatformAdaptor.DisposeAds();

        }

        void LoadNativeBannerAd(LoadBannerCallback callback) {
			Debug.Log("::  LoadNativeBannerAd " + callback);
			if (mPlatformAdaptor.AreAdsLoaded()) {
				Debug.LogError("[UnionPlatformBanner] LoadNativeBannerAd: ads already loaded");
				// No callback is stored on this path, so a later SDK answer finds none pending.
				callback(true);
				return;
			}

			mLoadBannerCallback = callback;

			AdSlot adSlot = new AdSlot.Builder()
				.SetCodeId(CodeId)
				.SetSupportDeepLink(supportDeepLink)
				.SetNativeAdType(AdSlotType.Banner)
				.SetAdCount(adCount)
				.SetImageAcceptedSize((int)imageAcceptedSize.x, (int)imageAcceptedSize.y)
				.Build();
			mAdNative.LoadNativeAd(adSlot, this);
		}

		/// <summary>
		/// Unlike the main banner handler, no size config is set before showing.
		/// </summary>
		void ShowNativeBanner() {
			Debug.Log("ShowNativeBanner X1");
			mPlatformAdaptor.ShowNativeBanner();
			SendAdEvent(AdEventType.BANNER_AD_SCREEN_PRESENTED);
		}

        public void OnError(int code, string message) {
			Debug.LogError("[UnionPlatformBanner] Error: code = " + code + " - " + message);
			SendAdEvent(AdEventType.BANNER_AD_LOAD_FAILED);
			doLoadBannerCallback(false);
		}

        public void OnNativeAdLoad(AndroidJavaObject list, NativeAd ad) {
			Debug.Log("OnNativeAdLoad X1");
			mPlatformAdaptor.OnNativeAdLoad(list, ad);
			SendAdEvent(AdEventType.BANNER_AD_LOADED);
			doLoadBannerCallback(true);
			// Only the success path reaches this; OnError does not call ShowNativeBanner.
			ShowNativeBanner();
		}

		/// <summary>
		/// Skipped if no callback is pending, such as when OnError arrives with no load in progress.
		/// </summary>
		void doLoadBannerCallback(bool result) {
			var callback = mLoadBannerCallback;
			mLoadBannerCallback = null;
			callback?.Invoke(result);
		}

		void SendAdEvent(AdEventType eventType) {
			AdEventInfo adEvent = new AdEventInfo();

			adEvent.adType = AdType.Banner;
			adEvent.eventType = eventType;

			mOnAdEvent(adEvent);
		}

		public void OnBannerAdLoad(BannerAd ad)
		{
			Debug.Log("----> OnBannerAdLoad");
			// Each banner-ad load starts a new ShowBanner. That sends a show request and, if the
			// adaptor already holds ads, calls ShowBannerAd straight away.
			ShowBanner();
		}
		delegate void LoadBannerCallback(bool result);
	}
}
