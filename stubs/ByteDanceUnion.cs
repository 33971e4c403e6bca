// Stand-in for the ByteDance Union ad SDK (ByteDance.Union), an ad service that can't be had here:
// only the members the ads layer calls. Loads answer at once on the caller's thread: an empty code
// id gets OnError, any other one loaded ad of the asked kind. Showing a video tells its interaction
// listener that it was shown (a rewarded one that the reward is verified) and closed.
using UnityEngine;

namespace ByteDance.Union {
	public static class SDK {
		public static AdNative CreateAdNative() {
			return new AdNative();
		}
	}

	public class AdNative {
		const int EMPTY_CODE_ID_ERROR = -1;
		const string EMPTY_CODE_ID_MESSAGE = "Empty code id";

		/// <summary>
		/// Answers with a Java list of the slot's ad count of native ads.
		/// </summary>
		public void LoadNativeAd(AdSlot adSlot, INativeAdListener listener) {
			if (string.IsNullOrEmpty(adSlot.codeId)) {
				listener.OnError(EMPTY_CODE_ID_ERROR, EMPTY_CODE_ID_MESSAGE);
				return;
			}
			var list = new AndroidJavaObject("java.util.ArrayList");
			for (int i = 0; i < adSlot.adCount; i++) {
				list.Call("add", new AndroidJavaObject("NativeAd:" + adSlot.codeId));
			}
			listener.OnNativeAdLoad(list, new NativeAd());
		}

		public void LoadFullScreenVideoAd(AdSlot adSlot, IFullScreenVideoAdListener listener) {
			if (string.IsNullOrEmpty(adSlot.codeId)) {
				listener.OnError(EMPTY_CODE_ID_ERROR, EMPTY_CODE_ID_MESSAGE);
				return;
			}
			listener.OnFullScreenVideoAdLoad(new FullScreenVideoAd());
			listener.OnFullScreenVideoCached();
		}

		public void LoadRewardVideoAd(AdSlot adSlot, IRewardVideoAdListener listener) {
			if (string.IsNullOrEmpty(adSlot.codeId)) {
				listener.OnError(EMPTY_CODE_ID_ERROR, EMPTY_CODE_ID_MESSAGE);
				return;
			}
			listener.OnRewardVideoAdLoad(new RewardVideoAd());
		}
	}

	public enum AdSlotType {
		Banner,
		FullScreenVideo,
	}

	public enum AdOrientation {
		Vertical,
		Horizontal,
	}

	public class AdSlot {
		public string codeId;
		public bool supportDeepLink;
		public AdSlotType nativeAdType;
		public int adCount;
		public int imageAcceptedWidth;
		public int imageAcceptedHeight;
		public AdOrientation orientation;

		public override string ToString() {
			return "AdSlot(" + codeId + ", " + nativeAdType + ", " + adCount + " ads, "
				+ imageAcceptedWidth + "x" + imageAcceptedHeight + ")";
		}

		public class Builder {
			readonly AdSlot mSlot = new AdSlot();

			public Builder SetCodeId(string codeId) {
				mSlot.codeId = codeId;
				return this;
			}

			public Builder SetSupportDeepLink(bool supportDeepLink) {
				mSlot.supportDeepLink = supportDeepLink;
				return this;
			}

			public Builder SetNativeAdType(AdSlotType nativeAdType) {
				mSlot.nativeAdType = nativeAdType;
				return this;
			}

			public Builder SetAdCount(int adCount) {
				mSlot.adCount = adCount;
				return this;
			}

			public Builder SetImageAcceptedSize(int width, int height) {
				mSlot.imageAcceptedWidth = width;
				mSlot.imageAcceptedHeight = height;
				return this;
			}

			public Builder SetOrientation(AdOrientation orientation) {
				mSlot.orientation = orientation;
				return this;
			}

			public AdSlot Build() {
				return mSlot;
			}
		}
	}

	public class NativeAd {
	}

	public class BannerAd {
	}

	public class FullScreenVideoAd {
		IFullScreenVideoAdInteractionListener mInteractionListener;

		public void SetFullScreenVideoAdInteractionListener(IFullScreenVideoAdInteractionListener listener) {
			mInteractionListener = listener;
		}

		public void SetDownloadListener(IAppDownloadListener listener) {
		}

		public void ShowFullScreenVideoAd() {
			mInteractionListener?.OnAdShow();
			mInteractionListener?.OnAdClose();
		}
	}

	public class RewardVideoAd {
		IRewardAdInteractionListener mInteractionListener;

		public void SetRewardAdInteractionListener(IRewardAdInteractionListener listener) {
			mInteractionListener = listener;
		}

		public void ShowRewardVideoAd() {
			mInteractionListener?.OnAdShow();
			mInteractionListener?.OnRewardVerify(true);
			mInteractionListener?.OnAdClose();
		}
	}

	public interface INativeAdListener {
		void OnError(int code, string message);
		void OnNativeAdLoad(AndroidJavaObject list, NativeAd ad);
	}

	public interface IBannerAdListener {
		void OnError(int code, string message);
		void OnBannerAdLoad(BannerAd ad);
	}

	public interface IFullScreenVideoAdListener {
		void OnError(int code, string message);
		void OnFullScreenVideoAdLoad(FullScreenVideoAd ad);
		void OnFullScreenVideoCached();
	}

	public interface IRewardVideoAdListener {
		void OnError(int code, string message);
		void OnRewardVideoAdLoad(RewardVideoAd ad);
	}

	public interface IFullScreenVideoAdInteractionListener {
		void OnAdShow();
		void OnAdClose();
	}

	public interface IRewardAdInteractionListener {
		void OnAdShow();
		void OnRewardVerify(bool rewardVerify);
		void OnAdClose();
	}

	/// <summary>
	/// Told of an app download an ad starts; this stand-in starts none.
	/// </summary>
	public interface IAppDownloadListener {
	}
}
