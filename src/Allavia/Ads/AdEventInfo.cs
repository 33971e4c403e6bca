/*
 * Defines the three ad kinds and the event names the handlers report; an AdEventInfo pairs one of
 * each and is what every ad-event callback receives.
 */
namespace Allavia.Ads {
	public enum AdType {
		Banner,
		Interstitial,
		Rewarded,
	}

	public enum AdEventType {
		BANNER_AD_SHOW_REQUEST,
		BANNER_AD_LOADED,
		BANNER_AD_LOAD_FAILED,
		BANNER_AD_SCREEN_PRESENTED,
		BANNER_AD_HIDE_REQUEST,
		INTERSTITIAL_AD_LOAD_REQUEST,
		INTERSTITIAL_AD_LOAD_FAILED,
		INTERSTITIAL_AD_READY,
		INTERSTITIAL_AD_SHOW_REQUEST,
		REWARDED_AD_LOAD_REQUEST,
	}

	public class AdEventInfo {
		public AdType adType;
		public AdEventType eventType;
	}
}
