/*
 * Drives one native banner. ShowBanner reports a show request, drops any ads the shared adaptor
 * already holds, and asks the SDK for a banner slot with this object as listener. The SDK answers
 * through OnNativeAdLoad or OnError, and either one hands the result to the callback stored for
 * that load. On success the banner is sized from the screen width and shown through the adaptor.
 * Init must run first, since every step reports through the event callback and uses the adaptor
 * and AdNative it sets.
 */
using ByteDance.Union;
using UnityEngine;

namespace Allavia.Ads {
	public class UnionPlatformBanner : MonoBehaviour, INativeAdListener {
		public string androidID;
		public string iosID;
		[SerializeField]
		private Vector2 imageAcceptedSize = new Vector2(600, 257);
		[SerializeField]
		private Vector2 imageSizeInReferenceScreen = new Vector2(640, 150);
		[SerializeField]
		private Vector2 referenceScreen = new Vector2(720, 1280);

		public int adCount = 1;
		public bool supportDeepLink = true;

		AdNative mAdNative;
		UnionPlatformAdaptor mPlatformAdaptor;
		OnAdEventCallback mOnAdEvent;

		LoadBannerCallback mLoadBannerCallback;
		/// <summary>
		/// Any platform other than iPhone, the editor included, uses the Android ID.
		/// </summary>
		public string CodeId { get => Application.platform == RuntimePlatform.IPhonePlayer ? iosID : androidID; }


		public void Init(AdNative adNative, UnionPlatformAdaptor platformAdaptor, OnAdEventCallback onAdEvent) {
			mOnAdEvent = onAdEvent;
			mAdNative = adNative;
			mPlatformAdaptor = platformAdaptor;
		}

        public void ShowBanner() {
			SendAdEvent(AdEventType.BANNER_AD_SHOW_REQUEST);

			LoadNativeBannerAd(delegate (bool result) {
				if (result) {
					ShowNativeBanner();
				}
			});
        }

        public void DisposeAds() {
			SendAdEvent(AdEventType.BANNER_AD_HIDE_REQUEST);
			mPlatformAdaptor.DisposeAds();
        }

        void LoadNativeBannerAd(LoadBannerCallback callback) {
			if (mPlatformAdaptor.AreAdsLoaded()) {
				// Reloading goes through DisposeAds, so a hide request event is also sent before
				// the new load starts.
				DisposeAds();
			}

			mLoadBannerCallback = callback;

			AdSlot adSlot = new AdSlot.Builder()
				.SetCodeId(CodeId)
				.SetSupportDeepLink(supportDeepLink)
				.SetNativeAdType(AdSlotType.Banner)
				.SetAdCount(adCount)
				.SetImageAcceptedSize((int)imageAcceptedSize.x, (int)imageAcceptedSize.y)
				.Build();
			Debug.Log("[UnionPlatformBanner] LoadNativeBannerAd: " + adSlot.ToString());
			mAdNative.LoadNativeAd(adSlot, this);
		}

		/// <summary>
		/// Both sides scale by the width ratio, which keeps the reference aspect. A 1080-pixel-wide
		/// screen against a 720 reference gives a rate of 1.5, so 640x150 becomes 960x225.
		/// </summary>
		Vector2 adjustedBannerSize { get {
				var rate = Screen.width / referenceScreen.x;
				return new Vector2(rate * imageSizeInReferenceScreen.x, rate * imageSizeInReferenceScreen.y);
			}
		}
		void ShowNativeBanner() {
			var size = adjustedBannerSize;
			// Casting to int truncates any fractional pixels.
			mPlatformAdaptor.SetBannerConfig(new UnionPlatformAdaptor.BannerConfig() {
				width = (int)size.x,
				height = (int)size.y,
			});
			mPlatformAdaptor.ShowNativeBanner();
			SendAdEvent(AdEventType.BANNER_AD_SCREEN_PRESENTED);
		}

        public void OnError(int code, string message) {
			Debug.LogError("[UnionPlatformBanner] Error: code = " + code + " - " + message);
			SendAdEvent(AdEventType.BANNER_AD_LOAD_FAILED);
			doLoadBannerCallback(false);
		}

        public void OnNativeAdLoad(AndroidJavaObject list, NativeAd ad) {
			Debug.Log("[UnionPlatformBanner] Banner loaded.");
			// The adaptor receives the list before the callback runs, so ShowNativeBanner is
			// reached only after the adaptor has it.
			mPlatformAdaptor.OnNativeAdLoad(list, ad);
			SendAdEvent(AdEventType.BANNER_AD_LOADED);
			doLoadBannerCallback(true);
		}

		/// <summary>
		/// The field is cleared before invoking so the callback runs at most once per load; a later
		/// answer with no callback pending is skipped.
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

		delegate void LoadBannerCallback(bool result);
	}
}
