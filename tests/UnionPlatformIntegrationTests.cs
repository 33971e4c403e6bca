/*
 * Runs the banner, interstitial and rewarded flows through UnionPlatformIntegration after init,
 * with Android as platform and a 1080 screen width set by AdsTest, checking events, results and
 * logged Java calls.
 */
using UnityEngine;
using Xunit;
using static Allavia.Ads.AdEventType;

namespace Allavia.Ads.Tests {
	/// <summary>
	/// The banner, interstitial and rewarded ads, through the provider as init joins it.
	/// </summary>
	public class UnionPlatformIntegrationTests : AdsTest {
		UnionPlatformIntegration CreateProvider(string bannerId = "banner", string fullScreenId = "fullscreen", string rewardedId = "rewarded") {
			var provider = new UnionPlatformIntegration();
			provider.refs.bannerHandler = new UnionPlatformBanner() { androidID = bannerId };
			provider.refs.fullScreenHandler = new UnionPlatformFullScreen() { androidID = fullScreenId };
			provider.refs.rewardedHandler = new UnionPlatformRewarded() { androidID = rewardedId };
			provider.init(OnAdEvent, "user");
			// Events sent during init, such as a rewarded load request, are cleared so each test
			// sees only those its own calls send.
			mEvents.Clear();
			return provider;
		}

		[Fact]
		public void ShowBanner_PresentsOneBannerScaledToScreenWidth() {
			CreateProvider().showBanner();

			Assert.Equal(new[] { BANNER_AD_SHOW_REQUEST, BANNER_AD_LOADED, BANNER_AD_SCREEN_PRESENTED }, mEvents);
			// At the 1080 screen width the banner is expected at 960 by 225.
			Assert.Equal(1, Count("showNativeBannerAd(" + ACTIVITY + ", NativeAd:banner, 960, 225)"));
		}

		[Fact]
		public void ShowBanner_ALateSecondAnswer_IsHeldWithoutAShow() {
			var provider = CreateProvider();
			provider.showBanner();
			mEvents.Clear();

			// An answer arriving after the banner is shown is reported as loaded and held, but
			// showNativeBannerAd stays at one call.
			provider.refs.bannerHandler.OnNativeAdLoad(new AndroidJavaObject("java.util.ArrayList"), null);

			Assert.Equal(new[] { BANNER_AD_LOADED }, mEvents);
			Assert.Equal(1, Count("showNativeBannerAd("));
		}

		[Fact]
		public void ShowBanner_Again_DisposesTheHeldBannerAndLoadsAFreshOne() {
			var provider = CreateProvider();
			provider.showBanner();
			mEvents.Clear();

			provider.showBanner();

			// The hide request comes between the show request and the new load, so the old banner
			// is disposed before the fresh one arrives.
			Assert.Equal(new[] { BANNER_AD_SHOW_REQUEST, BANNER_AD_HIDE_REQUEST, BANNER_AD_LOADED, BANNER_AD_SCREEN_PRESENTED }, mEvents);
			Assert.Equal(1, Count("dispatchBannerAd()"));
			Assert.Equal(2, Count("showNativeBannerAd("));
		}

		[Fact]
		public void ShowBanner_EmptyCodeId_FailsAndShowsNothing() {
			CreateProvider(bannerId: "").showBanner();

			Assert.Equal(new[] { BANNER_AD_SHOW_REQUEST, BANNER_AD_LOAD_FAILED }, mEvents);
			Assert.Equal(0, Count("showNativeBannerAd("));
		}

		[Fact]
		public void HideBanner_DisposesOnlyAShownBanner() {
			var provider = CreateProvider();
			// Hiding before any show sends no event and makes no Java call.
			provider.hideBanner();
			Assert.Empty(mEvents);
			Assert.Equal(0, Count("[Java]"));

			provider.showBanner();
			mEvents.Clear();
			provider.hideBanner();
			// The second hide finds nothing shown, so only one hide event and one dispatch are
			// counted.
			provider.hideBanner();

			Assert.Equal(new[] { BANNER_AD_HIDE_REQUEST }, mEvents);
			Assert.Equal(1, Count("dispatchBannerAd()"));
		}

		[Fact]
		public void LoadInterstitial_LoadsWithABannerShown_ThenAnswersFromTheHeldVideo() {
			var provider = CreateProvider();
			provider.showBanner();
			mEvents.Clear();

			provider.loadInterstitial(mLoadResults.Add);
			// The provider answers the second load true from the held video without another load
			// request, unlike the handler's own load tested below.
			provider.loadInterstitial(mLoadResults.Add);

			Assert.Equal(new[] { INTERSTITIAL_AD_LOAD_REQUEST }, mEvents);
			Assert.Equal(new[] { true, true }, mLoadResults);
		}

		[Fact]
		public void FullScreenLoadInterstitial_LoadsWithABannerShown_AndRefusesWithAVideoHeld() {
			var provider = CreateProvider();
			provider.showBanner();

			provider.refs.fullScreenHandler.LoadInterstitial(mLoadResults.Add);
			// Called on the handler directly, the second load answers false because a video is
			// already held.
			provider.refs.fullScreenHandler.LoadInterstitial(mLoadResults.Add);

			Assert.Equal(new[] { true, false }, mLoadResults);
		}

		[Fact]
		public void LoadInterstitial_EmptyCodeId_AnswersFalse() {
			CreateProvider(fullScreenId: "").loadInterstitial(mLoadResults.Add);

			Assert.Equal(new[] { false }, mLoadResults);
		}

		[Fact]
		public void ShowInterstitial_ShowsTheVideoOnce_AndAlwaysEnds() {
			var provider = CreateProvider();
			provider.loadInterstitial(mLoadResults.Add);

			provider.showInterstitial("level_end", () => mEnds++);
			Assert.Equal(1, mEnds);
			Assert.Equal(1, Count("[FullScreenAdInteractionListener] Ad shown"));
			Assert.Equal(1, Count("[FullScreenAdInteractionListener] Ad closed"));

			// The first show used up the loaded video, so the second logs Ad not loaded, shows
			// nothing, and still calls the end callback.
			provider.showInterstitial("level_end", () => mEnds++);
			Assert.Equal(2, mEnds);
			Assert.Equal(1, Count("[UnionPlatformFullScreen] Ad not loaded"));
			Assert.Equal(1, Count("[FullScreenAdInteractionListener] Ad shown"));
		}

		[Fact]
		public void ShowRewardedAd_RewardsThePlacement_AndLoadsTheNext() {
			var provider = CreateProvider();
			RewardedAdResultData data = null;

			Assert.True(provider.isRewardedAdAvailable());
			provider.showRewardedAd("extra_life", result => data = result);

			Assert.Equal("extra_life", data.placement);
			Assert.True(data.result);
			// The only event is the reload request sent at close, and a new video is available
			// right after.
			Assert.Equal(new[] { REWARDED_AD_LOAD_REQUEST }, mEvents);
			Assert.True(provider.isRewardedAdAvailable());
		}

		[Fact]
		public void ShowRewardedAd_NoneLoaded_AnswersFalse() {
			// An empty rewarded id makes the load at init fail, so nothing is available and the
			// show answers false with the placement kept.
			var provider = CreateProvider(rewardedId: "");
			RewardedAdResultData data = null;

			Assert.False(provider.isRewardedAdAvailable());
			provider.showRewardedAd("extra_life", result => data = result);

			Assert.Equal("extra_life", data.placement);
			Assert.False(data.result);
		}
	}
}
