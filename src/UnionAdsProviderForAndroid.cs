/*
 * Adapts the SDK's ad manager to IAdsProvider on Android and keeps one loading state each for the
 * reward video, the full-screen video and the banner. Each state moves from readyLoading to
 * loading to loadingSuccess. The periodic Update polls any kind in readyLoading and requests a
 * load; the SDK's string-keyed callbacks then mark success, or return the kind to readyLoading
 * after an error or close so the next poll reloads it. Nothing reaches the SDK until InitializeSDK
 * calls back with success, and until then every GetUnionAds returns null and asks for
 * initialization again. Off mobile platforms, the rewarded and interstitial checks report ready
 * and a reward is granted at once.
 */
using System;
using UnityEngine;

/// <summary>
/// 穿山甲广告实现类（android）
/// </summary>
class UnionAdsProviderForAndroid : IAdsProvider
{

    /// <summary>
    /// Stays null until InitUnionSDK succeeds; every SDK call goes through GetUnionAds and is
    /// skipped while this is null.
    /// </summary>
    private UnionAdMgr unionAdMgr;
    /// <summary>
    /// Handles reward video events from the SDK by exact message text; the code argument is not
    /// read and unknown messages are ignored.
    /// </summary>
    public void UnionRewardAdHandlerLoaded(int code, string msg)
    {
        if (msg == "onAdFailedToLoad")
        {
            // Going back to readyLoading lets the next RewardUpdate request a new ad.
            this.CurrentRewardState = AdsLoadingState.readyLoading ;
        }
        else if (msg == "onAdLoaded")
        {
            this.CurrentRewardState = AdsLoadingState.loadingSuccess;
        }
        else if (msg == "onRewarded")//激励视频成功播放达到完成条件
        {
            // The reward is granted on close only when this was set.
            receivedReward = true;
        }
        else if (msg == "onAdClosed")//关闭激励视频，该使用者广告自渲染场景下指用户点击关闭按钮关闭广告
        {
            Debug.LogError("关闭了 {" + receivedReward + "}");
            // Resetting the state and disposing the spent ad lets the next RewardUpdate load a
            // fresh one.
            this.CurrentRewardState = AdsLoadingState.readyLoading;
            UnionAdMgr  _adMgr = this.GetUnionAds();
            if (_adMgr != null)
            {
                _adMgr.DisposeRewardAds();
            }

                // A video closed before onRewarded grants nothing; a watched one runs the per-call
                // callback, then the manager-wide rewardAction, as for a paid player.
                if (receivedReward)
                {
                    this.receiveRewardCallback?.Invoke();
                  
                if (this.adsManager.rewardAction!=null)
                {
                    this.adsManager.rewardAction();
                }
                }
            // Cleared on every close, rewarded or not, so a later close cannot run this showing's
            // callback.
            receiveRewardCallback = null;
            receivedReward = false;

        }
        else if (msg == "OnVideoError")
        {
            // An error disposes the ad but keeps the stored callback and flag until the next
            // ShowRewardedVideo replaces them.
            this.CurrentRewardState = AdsLoadingState.readyLoading;
            UnionAdMgr _unionAdMgr = this.GetUnionAds();
            if (_unionAdMgr != null)
            {
                _unionAdMgr.DisposeRewardAds();
            }

        }

    }
    /// <summary>
    /// Handles full-screen (interstitial) video events. An error and a close both dispose the ad
    /// and return to readyLoading, so FullVideoUpdate loads another.
    /// </summary>
    public void FullScreenVideoAdLoaded(int code, string msg)
    {

        if (msg == "OnFullScreenVideoCached")
        {
            this.CurrentFullScreenVideoState = AdsLoadingState.loadingSuccess;
 
        }
        else if (msg == "OnFullScreenVideoError")
        {
            this.CurrentFullScreenVideoState = AdsLoadingState.readyLoading;
            UnionAdMgr _fullScreenVideoAdMgr = this.GetUnionAds();
            if (_fullScreenVideoAdMgr != null)
            {
                _fullScreenVideoAdMgr.DisposeFullScreenVideoAd();
            }

        }
        else if (msg == "onAdClosed")
        {
            this.CurrentFullScreenVideoState = AdsLoadingState.readyLoading;
            UnionAdMgr _fullScreenVideoAdMgr = this.GetUnionAds();
            if (_fullScreenVideoAdMgr != null)
            {
                _fullScreenVideoAdMgr.DisposeFullScreenVideoAd();
            }
        }

    }
    /// <summary>
    /// A loaded banner is shown at once while the banner switch is on, before the state and listener
    /// are updated.
    /// </summary>
    public void BannerAdsLoaded(int code, string msg)
    {
        // Banner events only change the state; unlike the video kinds, no ad is disposed here.
        if (msg == "OnNativeAdError")
        {
            this.CurrentAdsBannerState = AdsLoadingState.readyLoading;
        }
        else if (msg == "OnNativeAdLoad")
        {
            if (this.BannerAdEnabled) ShowBannerAd();
            this.CurrentAdsBannerState = AdsLoadingState.loadingSuccess;
           // bannerLoaded is the listener set through OnBannerAdReady, and it receives the literal
           // "OnNativeAdLoad".
           if (this.bannerLoaded!=null)
            {
                this.bannerLoaded("OnNativeAdLoad");
            
            }
 
        }
        else if (msg == "BannerOnAdClose")
        {
            this.CurrentAdsBannerState = AdsLoadingState.readyLoading;
        }

    }


    /// <summary>
    /// The stored manager lets the reward close path run its rewardAction; the GetUnionAds call
    /// starts SDK initialization right away.
    /// </summary>
    public UnionAdsProviderForAndroid(AdsManager manager)
    {
        this.adsManager = manager;
        GetUnionAds();

    }

    private UnionAdMgr GetUnionAds()
    {
        // Runs on every call made before initialization succeeds, including each throttled Update,
        // so InitializeSDK may be requested many times.
        if (unionAdMgr == null)
        {
            ByteDance.Union.Pangle.InitializeSDK(InitUnionSDK);
         
        }
        return unionAdMgr;

    }

    /// <summary>
    /// Callback for SDK initialization.
    /// </summary>
    public void InitUnionSDK(bool success, string message)
    {
        // A failed init leaves unionAdMgr null, so the next GetUnionAds asks again.
        if (!success) return;
        unionAdMgr = UnionAdMgr.Instance();
        unionAdMgr.FullScreenVideoID = AdsUnitConstDefines.UNION_FullScreenVideoID_ANDROID;
        unionAdMgr.RewardAdID = AdsUnitConstDefines.UNION_RewardAdID_ANDROID;
        unionAdMgr.BannerAdID = AdsUnitConstDefines.UNION_BannerAdID_ANDROID;
        unionAdMgr.SlotID= AdsUnitConstDefines.UNION_SplashAdID_ANDROID;
        unionAdMgr.unionFullScreenHandler += FullScreenVideoAdLoaded;
        unionAdMgr.unionRewardAdHandler += this.UnionRewardAdHandlerLoaded;
        unionAdMgr.unionAdbannerHandler += this.BannerAdsLoaded;
        // Setting all three states to readyLoading makes the next Update load each kind, the
        // banner only while its switch is on.
        this.CurrentRewardState = AdsLoadingState.readyLoading;
        this.CurrentFullScreenVideoState = AdsLoadingState.readyLoading;
        this.CurrentAdsBannerState = AdsLoadingState.readyLoading;

        // unionAdMgr is set by now, so on mobile platforms the splash load goes straight to the
        // SDK.
        this.ShowSplashAdsProvider();
    }

    /// <summary>
    /// AdsManager.Update calls this about every half second. Reward and full-screen videos are
    /// preloaded whatever their switches say; banners load only while enabled.
    /// </summary>
    public void Update()
    {
        this.RewardUpdate();
        this.FullVideoUpdate();
        if (this.BannerAdEnabled)
        {
            this.BannerAdsUpdate();
        }
    }


    public void RewardUpdate()
    {

        // Only readyLoading triggers work: loading waits for an SDK callback, and loadingSuccess
        // waits for a close or error to reset it. For example, after onAdClosed the state is
        // readyLoading; the next tick finds no ready ad, sets loading and calls LoadRewardAd once.
        if (this.CurrentRewardState == AdsLoadingState.readyLoading)
        {
            UnionAdMgr _unionAdMgr = this.GetUnionAds();
            if (_unionAdMgr != null)
            {

                if (_unionAdMgr.RewardADReady())
                {
                    this.CurrentRewardState = AdsLoadingState.loadingSuccess;
                }
                else
                {
                    this.CurrentRewardState = AdsLoadingState.loading;
                    _unionAdMgr.LoadRewardAd();
                }
            }

        }
    }
    public void FullVideoUpdate()
    {

        // Same cycle as RewardUpdate, reading the backing field directly.
        if (this.currentFullScreenVideoState == AdsLoadingState.readyLoading)
        {
            UnionAdMgr _unionAdMgr = this.GetUnionAds();
            if (_unionAdMgr != null)
            {

                if (_unionAdMgr.FullScreenVideoReady())
                {
                    this.currentFullScreenVideoState = AdsLoadingState.loadingSuccess;
                }
                else
                {
                    this.currentFullScreenVideoState = AdsLoadingState.loading;
                    _unionAdMgr.LoadFullScreenVideoAd();
                }
            }
        }

    }


    /// <summary>
    /// Set for each showing by ShowRewardedVideo, and run on close only if onRewarded arrived
    /// first.
    /// </summary>
    private Action receiveRewardCallback;
    private bool receivedReward;

    #region 旧版的横栏广告对接
    public Action<string> OnBannerAdReady
    {
        get => bannerLoaded;
        set
        {
            // Null is ignored, so this property cannot remove a listener; assigning bannerLoaded
            // directly can.
            if (value != null)
            {
                bannerLoaded = value;
            }
        }
    }

    public Action<string> bannerLoaded;

    public AdsManager adsManager;

    #region 该变量作用状态管理广告加载状态(打包旧版本)
    private AdsLoadingState currentRewardState;
    private AdsLoadingState currentFullScreenVideoState;
    private AdsLoadingState currentAdsBannerState;

    public AdsLoadingState CurrentFullScreenVideoState { get => currentFullScreenVideoState; set => currentFullScreenVideoState = value; }
    public AdsLoadingState CurrentRewardState { get => currentRewardState; set => currentRewardState = value; }
    public AdsLoadingState CurrentAdsBannerState { get => currentAdsBannerState; set => currentAdsBannerState = value; }
    #endregion
    public void BannerAdsUpdate()
    {
        // Reached only while the banner switch is on; same readyLoading-to-loading cycle as the
        // videos.
        if (this.CurrentAdsBannerState == AdsLoadingState.readyLoading)
        {
            UnionAdMgr _unionAdMgr = this.GetUnionAds();
            if (_unionAdMgr != null)
            {

                if (_unionAdMgr.BannerAdsReady())
                {
                    this.CurrentAdsBannerState = AdsLoadingState.loadingSuccess;
                }
                else
                {
                    this.CurrentAdsBannerState = AdsLoadingState.loading;
                    _unionAdMgr.LoadNativeBannerAd();
                }
            }
        }
    }

    public bool bannerAdEnabled;
    public bool BannerAdEnabled
    {
        get
        {
            return bannerAdEnabled;
        }
        set
        {
            bannerAdEnabled = value;
        }
    }

    public bool interstitialAdEnabled;
    public bool InterstitialAdEnabled
    {
        get
        {
            return interstitialAdEnabled;
        }
        set
        {
            interstitialAdEnabled = value;
        }
    }


    /// <summary>
    /// 隐藏banner
    /// </summary>
    public void HideBanner()
    {
        UnionAdMgr _unionAdMgr = this.GetUnionAds();
        if (_unionAdMgr != null)
        {
            _unionAdMgr.HideNativeBannerAd();
        }
    }

    /// <summary>
    /// 横幅广告是否准备好（旧版本打包使用）
    /// </summary>
    public bool IsBannerAdReady()
    {
        // Unlike the video checks, this reports not ready off mobile platforms. On mobile it
        // relies on the tracked state rather than asking the SDK.
        if (!Application.isMobilePlatform)
            return false;

        return currentAdsBannerState == AdsLoadingState.loadingSuccess;

    }

    /// <summary>
    /// 插屏广告是否准备好
    /// </summary>
    public bool IsInterstitialAdReady()
    {
        // Asks the SDK directly instead of reading CurrentFullScreenVideoState.
        if (!Application.isMobilePlatform) return true;
        UnionAdMgr _fullScreenVideoAdMgr = this.GetUnionAds();
        if (_fullScreenVideoAdMgr != null)
        {
            return _fullScreenVideoAdMgr.FullScreenVideoReady();
        }
        return false;
    }

    /// <summary>
    /// 激励视频是否已经准备好
    /// </summary>
    public bool IsRewardedVideoReady()
    {
        if (!Application.isMobilePlatform) return true;
        UnionAdMgr _unionAdMgr = this.GetUnionAds();
        if (_unionAdMgr != null)
        {
            return _unionAdMgr.RewardADReady();
        }
        return false;
    }
    /// <summary>
    /// 显示横幅
    /// </summary>
    public void ShowBannerAd(BannerPosition position = BannerPosition.None)
    {

        // Shows whatever the banner switch says; AdsManager and BannerAdsLoaded check the switch
        // before calling.
        UnionAdMgr _unionAdMgr = this.GetUnionAds();
        if (_unionAdMgr != null)
        {
            _unionAdMgr.ShowNativeBannerAd();
        }
    }

    /// <summary>
    /// 显示插屏
    /// </summary>
    public void ShowInterstitialAd(string place)
    {
        // Off mobile platforms nothing is shown.
        if (!Application.isMobilePlatform) return;
        UnionAdMgr _fullScreenVideoAdMgr = this.GetUnionAds();
        if (_fullScreenVideoAdMgr != null)
        {
            _fullScreenVideoAdMgr.ShowFullScreenVideoAd();
        }
    }

    /// <summary>
    ///展示激励视频广告
    /// </summary>
    /// <param name="place"></param>
    /// <param name="receiveRewardCallback"></param>
    public void ShowRewardedVideo(string place, Action receiveRewardCallback)
    {
        // Off mobile platforms the callback runs at once but rewardAction does not, unlike the
        // paid path in AdsManager.
        if (!Application.isMobilePlatform)
        {
            receiveRewardCallback?.Invoke();
            return;
        }

        // Replaces any callback stored by an earlier showing that never closed.
        this.receiveRewardCallback = receiveRewardCallback;
        // Reset so only this showing's onRewarded grants the reward on close.
        receivedReward = false;
        UnionAdMgr _unionAdMgr = this.GetUnionAds();
        if (_unionAdMgr != null)
        {
            _unionAdMgr.ShowRewardAd();
        }
    }


    public void ShowSplashAdsProvider()
    {

        // Called once at the end of InitUnionSDK; off mobile platforms it does nothing.
        if (!Application.isMobilePlatform) return;
        UnionAdMgr _unionAdMgr = this.GetUnionAds();
        if (_unionAdMgr != null)
        {
            _unionAdMgr.LoadSplashAd();
        }
    }

    #endregion


}
