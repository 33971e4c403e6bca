/*
 * Adapts the Union SDK to the game's ads provider interface by forwarding banner, interstitial and
 * rewarded calls to three handler components set in the inspector. init creates one adaptor shared
 * by the banner and full-screen handlers, and passes all three handlers the same lazily created
 * AdNative. It must run before any other call, since the handlers use what it hands them.
 */
using ByteDance.Union;
using UnityEngine;
using UnityEngine.Assertions;

namespace Allavia.Ads {
    public class UnionPlatformIntegration : AdsProvider {
        [System.Serializable]
        public struct References {
			public UnionPlatformBanner bannerHandler;
			public UnionPlatformFullScreen fullScreenHandler;
			public UnionPlatformRewarded rewardedHandler;
        }
        public References refs;

        AdNative adNative;
        RewardVideoAd rewardAd;
        FullScreenVideoAd fullScreenVideoAd;

        NativeAd intersititialAd;
        AndroidJavaObject mIntersititialAd;

        AndroidJavaObject activity;
        AndroidJavaObject mNativeAdManager;


        private AdNative AdNative
        {
            get
            {
                if (adNative == null) {
					adNative = SDK.CreateAdNative();
                }

                return adNative;
            }
        }

        public override void init(OnAdEventCallback onAdEvent, string customUserId) {
			UnionPlatformAdaptor platformAdaptor = new UnionPlatformAdaptor();
			refs.bannerHandler.Init(AdNative, platformAdaptor, onAdEvent);
			refs.fullScreenHandler.Init(AdNative, platformAdaptor, onAdEvent);
			refs.rewardedHandler.Init(AdNative, onAdEvent);
        }

        /// <summary>
        /// Pairs show with hide, so hideBanner does nothing unless showBanner was called since the
        /// last hide.
        /// </summary>
        bool mIsShowingBanner = false;
        public override void showBanner()
        {
            mIsShowingBanner = true;
            refs.bannerHandler.ShowBanner();
        }

        public override void hideBanner() {
            if (!mIsShowingBanner) return;
            mIsShowingBanner = false;
            refs.bannerHandler.DisposeAds();
        }

        public override void loadInterstitial(OnInterstitialLoadResult callback) {
            // Uses the orientation-aware load, which answers true at once if an ad is already
            // held.
            refs.fullScreenHandler.LoadFullScreenVideoAd(callback);
        }

        /// <summary>
        /// The end callback runs once the show returns; the placement is ignored.
        /// </summary>
        public override void showInterstitial(string placement, OnInterstitialEnd callback) {
            refs.fullScreenHandler.ShowFullScreenVideoAd();
            if (callback != null) callback();
		}

		public override bool isRewardedAdAvailable()
		{
			return refs.rewardedHandler.IsRewardedAdAvailable;
		}

		public override void showRewardedAd(string placement, OnRewardedAdResult callback) {
            // The handler's bool is wrapped together with the placement; a null callback drops the
            // result.
            refs.rewardedHandler.ShowRewardedAd(placement, delegate (bool result) {
                callback?.Invoke(new RewardedAdResultData(placement, result));
            });

        }
    }
}
