/*
 * Calls UnionPlatformAndroid directly with hand-built Java lists and checks the Java calls it
 * logs.
 */
using UnityEngine;
using Xunit;

namespace Allavia.Ads.Tests {
	/// <summary>
	/// The Android bridge, called directly.
	/// </summary>
	public class UnionPlatformAndroidTests : AdsTest {
		readonly UnionPlatformAndroid mAndroid = new UnionPlatformAndroid();

		static AndroidJavaObject List(params string[] adClasses) {
			var list = new AndroidJavaObject("java.util.ArrayList");
			foreach (var adClass in adClasses) {
				list.Call("add", new AndroidJavaObject(adClass));
			}
			return list;
		}

		[Fact]
		public void HoldsTheFirstAd_KeepsItOnAnEmptyList_AndDisposesIt() {
			mAndroid.OnNativeAdLoad(List("ad1", "ad2"), null);
			// An empty list after a full one leaves the first ad held, so ad1 is used for both the
			// banner and the interstitial below.
			mAndroid.OnNativeAdLoad(List(), null);

			mAndroid.ShowNativeBanner(10, 20);
			mAndroid.SetNativeBannerVisibility(false);
			mAndroid.ShowNativeInterstitialAd();
			// The width and height passed in reach the Java call unchanged.
			Assert.Equal(1, Count("showNativeBannerAd(" + ACTIVITY + ", ad1, 10, 20)"));
			Assert.Equal(1, Count("setNativeBannerAdVisibility(False)"));
			Assert.Equal(1, Count("showNativeIntersititialAd(" + ACTIVITY + ", ad1)"));

			mAndroid.DisposeAds();
			Assert.Equal(1, Count("dispatchBannerAd()"));
			Assert.False(mAndroid.AreAdsLoaded());
		}

		[Fact]
		public void NothingHeld_LogsNotLoadedAndCallsNothingNative() {
			mAndroid.ShowNativeBanner(10, 20);
			mAndroid.SetNativeBannerVisibility(true);
			mAndroid.ShowNativeInterstitialAd();

			// Banner show and visibility each log the banner error, giving two, and no
			// NativeAdManager call is made at all.
			Assert.Equal(2, Count("ERROR: [UnionPlatformAndroid] Banner not loaded"));
			Assert.Equal(1, Count("ERROR: [UnionPlatformAndroid] Interstitial not loaded"));
			Assert.Equal(0, Count("NativeAdManager"));
		}
	}
}
