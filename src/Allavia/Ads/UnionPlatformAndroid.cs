/*
 * Bridges native ads to Java on Android through Unity's JNI wrappers. A Java native ad manager,
 * fetched from a static method, and the Unity player's current activity are each looked up once
 * and cached. OnNativeAdLoad keeps the first ad of a loaded Java list. The show, visibility and
 * dispose methods pass that ad and the activity to the manager. The native banner, visibility and
 * interstitial calls each check for a held ad first, and only log an error when none is held.
 */
using ByteDance.Union;
using UnityEngine;

namespace Allavia.Ads
{
    public class UnionPlatformAndroid : IUnionPlatformPlatform
    {
        public const string UNITY_PLAYER_CLASS_NAME = "com.unity3d.player.UnityPlayer";
        public const string CURRENT_ACTIVITY_FIELD_NAME = "currentActivity";
        public const string GET_NATIVE_MANAGER_METHOD = "getNativeAdManager";
        public const string NATIVE_ADMANAGER_CLASS_NAME = "com.bytedance.android.NativeAdManager";
        public const string SHOW_NATIVE_BANNER_METHOD = "showNativeBannerAd";
        public const string SHOW_NATIVE_INTERSTITIAL_METHOD = "showNativeIntersititialAd";
        public const string SHOW_BANNERAD_METHOD = "showBannerAd";

        /// <summary>
        /// Both ad fields are set together from the same loaded object, so after a load they refer
        /// to one AndroidJavaObject.
        /// </summary>
        private AndroidJavaObject mBannerAd = null;
        private AndroidJavaObject mIntersititialAd = null;
        private AndroidJavaObject mActivity = null;
        private AndroidJavaObject mNativeAdManager = null;

        private AndroidJavaObject Activity
        {
            get
            {
                if (mActivity == null) {
                    mActivity = GetActivity();
                }
                return mActivity;
            }
        }

        private AndroidJavaObject NativeAdManager
        {
            get
            {
                if (mNativeAdManager == null) {
                    mNativeAdManager = GetNativeAdManager();
                }
                return mNativeAdManager;
            }
        }

        /// <summary>
        /// Sets the cache field itself as well as returning it, so the property's assignment stores
        /// the same object again.
        /// </summary>
        private AndroidJavaObject GetNativeAdManager() {
            mNativeAdManager = new AndroidJavaClass(NATIVE_ADMANAGER_CLASS_NAME).CallStatic<AndroidJavaObject>(GET_NATIVE_MANAGER_METHOD);
            return mNativeAdManager;
        }
        private AndroidJavaObject GetActivity() {
            return new AndroidJavaClass(UNITY_PLAYER_CLASS_NAME).GetStatic<AndroidJavaObject>(CURRENT_ACTIVITY_FIELD_NAME);
        }

        public void OnNativeAdLoad(AndroidJavaObject list, NativeAd ad) {
            // An empty list leaves any earlier ads in place, so AreAdsLoaded keeps its previous
            // answer.
            if (list.Call<int>("size") > 0) {
                
                var firstAd = list.Call<AndroidJavaObject>("get", 0);
                
                mIntersititialAd = firstAd;
                mBannerAd = firstAd;
            }
        }
        
        public bool AreAdsLoaded() {
            return mBannerAd != null || mIntersititialAd != null;
        }

        public void DisposeAds() {
            if (mBannerAd != null) {
                Debug.Log("Disposing banner in android");
                // The manager is notified before the banner's Java reference is disposed. Clearing
                // both fields afterwards is what lets AreAdsLoaded return false.
                NativeAdManager.Call("dispatchBannerAd");
                mBannerAd.Dispose();
                mBannerAd = null;
            }

            if (mIntersititialAd != null) {
                mIntersititialAd.Dispose();
                mIntersititialAd = null;
            }
        }

        public void ShowNativeBanner(int width, int height) {
            if (mBannerAd == null) {
                Debug.LogError("[UnionPlatformAndroid] Banner not loaded");
                return;
            }

            // Width and height go to Java as ints, in whatever units the caller computed. The
            // activity lookup may happen here on first use.
            NativeAdManager.Call(SHOW_NATIVE_BANNER_METHOD, Activity, mBannerAd, width, height);
        }
        
        public void SetNativeBannerVisibility (bool visible) {
            if (mBannerAd == null) {
                Debug.LogError("[UnionPlatformAndroid] Banner not loaded");
                return;
            }
            NativeAdManager.Call("setNativeBannerAdVisibility", visible);
        }

        public void ShowNativeInterstitialAd() {
            if (mIntersititialAd == null) {
                Debug.LogError("[UnionPlatformAndroid] Interstitial not loaded");
                return;
            }
            
            NativeAdManager.Call(SHOW_NATIVE_INTERSTITIAL_METHOD, Activity, mIntersititialAd);
        }

        public void ShowBannerAd()
        {

            Debug.Log("[UnionPlatformAndroid] ShowBannerAd");
            // Unlike the native calls, this needs no loaded ad and sends only the activity.
            NativeAdManager.Call(SHOW_BANNERAD_METHOD, Activity);
        }


        public void OnBannerAdLoad(BannerAd ad)
        {
            // Banner loads are ignored; only OnNativeAdLoad stores ads.
            return;
        }
    }
}
