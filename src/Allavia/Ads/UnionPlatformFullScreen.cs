/*
 * Loads and plays full-screen video ads, holding at most one loaded ad at a time. Both load
 * methods refuse to start while an ad is held. Otherwise they store the caller's callback, report
 * a load request and ask AdNative for a full-screen video with this object as listener.
 * OnFullScreenVideoAdLoad or OnError then answers that callback. Showing plays the held ad and
 * releases it, which is what allows the next load.
 */
using ByteDance.Union;
using UnityEngine;

namespace Allavia.Ads {
	public class UnionPlatformFullScreen : MonoBehaviour, IFullScreenVideoAdListener {
		public string androidID;
		public string iosID;
		public Vector2 imageAcceptedSize = new Vector2(600, 257);
		public bool supportDeepLink = true;
		public int adCount = 1;
		public AdOrientation adOrientation;

		UnionPlatformAdaptor mPlatformAdaptor;
		AdNative mAdNative;
		FullScreenVideoAd mFullScreenVideoAd;
		OnAdEventCallback mOnAdEvent;

		OnInterstitialLoadResult mInterstitialLoadedCallback;

		public string codeId { get => Application.platform == RuntimePlatform.IPhonePlayer ? iosID : androidID; }


		public void Init(AdNative adNative, UnionPlatformAdaptor platformAdaptor, OnAdEventCallback onAdEvent) {
			mOnAdEvent = onAdEvent;
			mAdNative = adNative;
			mPlatformAdaptor = platformAdaptor;
		}

		public void DisposeAds() {
			if (mFullScreenVideoAd != null) {
				mFullScreenVideoAd = null;
			}
		}

		public void LoadInterstitial(OnInterstitialLoadResult callback) {
			Debug.Log("Load Interstitial: ");
			// Already holding an ad answers false here, whereas LoadFullScreenVideoAd answers true
			// in the same case.
			if (mFullScreenVideoAd != null) {
				if (callback != null) callback(false);
				Debug.LogError("[UnionPlatformInterstitial] LoadInterstitialAd: Ads loaded already");
				return;
			}

			SendAdEvent(AdEventType.INTERSTITIAL_AD_LOAD_REQUEST);

			mInterstitialLoadedCallback = callback;
			Debug.Log("(( load int: " + iosID + " ))");
			AdSlot adSlot = new AdSlot.Builder()
				.SetCodeId(codeId)
				.SetSupportDeepLink(supportDeepLink)
				.SetNativeAdType(AdSlotType.FullScreenVideo)
				.SetAdCount(adCount)
				.SetImageAcceptedSize((int)imageAcceptedSize.x, (int)imageAcceptedSize.y)
				.Build();

			mAdNative.LoadFullScreenVideoAd(adSlot, this);
		}

		public void LoadFullScreenVideoAd(OnInterstitialLoadResult callback) {
			Debug.Log("Load FullScreenVideoAd: ");
			if (mFullScreenVideoAd != null) {
				if (callback != null)
				{
					callback(true);
				}
				Debug.LogError("[UnionPlatformInterstitial] LoadInterstitialAd: Ads loaded already");
				return;
			}

			SendAdEvent(AdEventType.INTERSTITIAL_AD_LOAD_REQUEST);

			mInterstitialLoadedCallback = callback;
			// This slot sets orientation and always requests deep-link support. Unlike
			// LoadInterstitial, it sets neither ad type nor ad count.
			AdSlot adSlot = new AdSlot.Builder()
				.SetCodeId(codeId)
				.SetSupportDeepLink(true)
				.SetImageAcceptedSize((int)imageAcceptedSize.x, (int)imageAcceptedSize.y)
			 .SetOrientation(adOrientation)
				.Build();

			mAdNative.LoadFullScreenVideoAd(adSlot, this);
		}

		public void ShowFullScreenVideoAd() {
			

			if (mFullScreenVideoAd == null) {
				Debug.LogError("[UnionPlatformFullScreen] Ad not loaded");
				return ;
			}
			mFullScreenVideoAd.ShowFullScreenVideoAd();
			// Cleared right after the show call, so the load guards accept a new request.
			mFullScreenVideoAd = null;
		}

		public void OnError(int code, string message) {
			Debug.Log("Error FullScreen: " + code + " >> " + message);
			
			// No load-failed event is sent here; only the callback hears of the error.
			mInterstitialLoadedCallback?.Invoke(false);
		}

		public void OnFullScreenVideoAdLoad(FullScreenVideoAd ad) {
			// Listeners are attached before the ad is stored and the caller is told, so they are
			// in place before any show.
			ad.SetFullScreenVideoAdInteractionListener(new FullScreenAdInteractionListener());
			ad.SetDownloadListener(new AppDownloadListener());
			mFullScreenVideoAd = ad;
			mInterstitialLoadedCallback?.Invoke(true);
		}

		public void OnFullScreenVideoCached() {
		}

		void SendAdEvent(AdEventType eventType) {
			AdEventInfo adEvent = new AdEventInfo();

			adEvent.adType = AdType.Interstitial;
			adEvent.eventType = eventType;

			mOnAdEvent(adEvent);
		}
	}
}
