/*
 * Forwards the handlers' native-ad calls to the UnionPlatformAndroid bridge made with each
 * adaptor, whatever the runtime platform. Its only own state is the banner size: SetBannerConfig
 * stores it and ShowNativeBanner passes it on, so until a config is set the banner is asked for at
 * 0 by 0.
 */
using ByteDance.Union;
using UnityEngine;

namespace Allavia.Ads {
	/// <summary>
	/// Passes the handlers' native-ad calls on to the platform, with the banner size last set.
	/// </summary>
	public class UnionPlatformAdaptor {
		public struct BannerConfig {
			public int width;
			public int height;
		}

		IUnionPlatformPlatform mPlatform = new UnionPlatformAndroid();
		BannerConfig mBannerConfig;

		public void SetBannerConfig(BannerConfig bannerConfig) {
			mBannerConfig = bannerConfig;
		}

		public void OnNativeAdLoad(AndroidJavaObject list, NativeAd ad) {
			mPlatform.OnNativeAdLoad(list, ad);
		}

		public bool AreAdsLoaded() {
			return mPlatform.AreAdsLoaded();
		}

		public void DisposeAds() {
			mPlatform.DisposeAds();
		}

		public void ShowNativeBanner() {
			mPlatform.ShowNativeBanner(mBannerConfig.width, mBannerConfig.height);
		}

		public void ShowNativeInterstitialAd() {
			mPlatform.ShowNativeInterstitialAd();
		}

		public void ShowBannerAd() {
			mPlatform.ShowBannerAd();
		}
	}
}
