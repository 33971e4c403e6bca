/*
 * Drives the native-ad interstitial and the banner variant directly, each over a fresh AdNative
 * and its own UnionPlatformAdaptor, with events, load results and end calls captured by AdsTest.
 */
using ByteDance.Union;
using UnityEngine;
using Xunit;
using static Allavia.Ads.AdEventType;

namespace Allavia.Ads.Tests {
	/// <summary>
	/// The native-ad interstitial and variant banner handlers over their own adaptor.
	/// </summary>
	public class HandlerTests : AdsTest {
		UnionPlatformInterstitial CreateInterstitial(string codeId) {
			var handler = new UnionPlatformInterstitial() { androidID = codeId };
			handler.Init(SDK.CreateAdNative(), new UnionPlatformAdaptor(), OnAdEvent);
			return handler;
		}

		[Fact]
		public void Interstitial_LoadsOnce_ThenShowsTheNativeAd() {
			var handler = CreateInterstitial("inter");

			handler.LoadInterstitial(mLoadResults.Add);
			// With an ad already loaded the second load answers false and sends no second request
			// event.
			handler.LoadInterstitial(mLoadResults.Add);
			handler.ShowInterstitial(() => mEnds++);

			Assert.Equal(new[] { true, false }, mLoadResults);
			Assert.Equal(new[] { INTERSTITIAL_AD_LOAD_REQUEST, INTERSTITIAL_AD_READY, INTERSTITIAL_AD_SHOW_REQUEST }, mEvents);
			Assert.Equal(1, Count("showNativeIntersititialAd(" + ACTIVITY + ", NativeAd:inter)"));
			Assert.Equal(1, mEnds);
		}

		[Fact]
		public void Interstitial_EmptyCodeId_FailsAndShowOnlyEnds() {
			// An empty code id makes AdNative answer with OnError, so the load reports false and
			// sends LOAD_FAILED.
			var handler = CreateInterstitial("");

			handler.LoadInterstitial(mLoadResults.Add);
			// Showing with nothing loaded still invokes the end callback once, so a caller waiting
			// on it carries on.
			handler.ShowInterstitial(() => mEnds++);

			Assert.Equal(new[] { false }, mLoadResults);
			Assert.Equal(new[] { INTERSTITIAL_AD_LOAD_REQUEST, INTERSTITIAL_AD_LOAD_FAILED }, mEvents);
			Assert.Equal(1, Count("ERROR: [UnionPlatformInterstitial] ShowInterstitial: Ads not loaded"));
			Assert.Equal(0, Count("showNativeIntersititialAd("));
			Assert.Equal(1, mEnds);
		}

		[Fact]
		public void Interstitial_OnIos_LoadsTheIosUnit() {
			Application.platform = RuntimePlatform.IPhonePlayer;
			var handler = CreateInterstitial("");
			// The Android id is empty, so only this iOS id can yield the true result and the
			// logged ad.
			handler.iosID = "inter-ios";

			handler.LoadInterstitial(mLoadResults.Add);

			Assert.Equal(new[] { true }, mLoadResults);
			Assert.Equal(1, Count("ArrayList.add(NativeAd:inter-ios)"));
		}

		[Fact]
		public void BannerTest_LoadsThroughTheSdk_ShowsAHeldAdAtOnce_AndDisposes() {
			var handler = new UnionPlatformBannerTest() { androidID = "variant" };
			handler.Init(SDK.CreateAdNative(), new UnionPlatformAdaptor(), OnAdEvent);

			handler.ShowBanner();
			Assert.Equal(new[] { BANNER_AD_SHOW_REQUEST, BANNER_AD_LOADED, BANNER_AD_SCREEN_PRESENTED }, mEvents);
			Assert.Equal(1, Count("showBannerAd(" + ACTIVITY + ")"));

			// A second show reuses the held ad: showBannerAd is logged again but the list got only
			// its first add, so no second load happened.
			handler.ShowBanner();
			Assert.Equal(2, Count("showBannerAd(" + ACTIVITY + ")"));
			Assert.Equal(1, Count("java.util.ArrayList.add("));

			mEvents.Clear();
			handler.DisposeAds();
			Assert.Equal(new[] { BANNER_AD_HIDE_REQUEST }, mEvents);
			Assert.Equal(1, Count("dispatchBannerAd()"));

			// An error arriving after dispose is still reported as a load failure.
			handler.OnError(-1, "Late answer");
			Assert.Equal(new[] { BANNER_AD_HIDE_REQUEST, BANNER_AD_LOAD_FAILED }, mEvents);
		}
	}
}
