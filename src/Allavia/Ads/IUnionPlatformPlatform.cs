using ByteDance.Union;
using UnityEngine;

namespace Allavia.Ads {
	/// <summary>
	/// The native side of one platform, holding the loaded native ad.
	/// </summary>
	public interface IUnionPlatformPlatform {
		void OnNativeAdLoad(AndroidJavaObject list, NativeAd ad);
		bool AreAdsLoaded();
		void DisposeAds();
		void ShowNativeBanner(int width, int height);
		void ShowNativeInterstitialAd();
		void ShowBannerAd();
	}
}
