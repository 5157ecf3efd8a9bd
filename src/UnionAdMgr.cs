using System;
using ByteDance.Union;
using UnityEngine;

/// <summary>
/// Wraps the Pangle SDK: loads and shows each ad with the unit ID it holds, and reports
/// each ad type's events on one handler as (code, msg).
/// </summary>
public class UnionAdMgr
{
    private static UnionAdMgr instance;

    public static UnionAdMgr Instance()
    {
        if (instance == null)
        {
            instance = new UnionAdMgr();
        }
        return instance;
    }

    public string FullScreenVideoID;
    public string RewardAdID;
    public string BannerAdID;
    /// <summary>
    /// The splash ad unit ID.
    /// </summary>
    public string SlotID;

    public event Action<int, string> unionRewardAdHandler;
    public event Action<int, string> unionFullScreenHandler;
    public event Action<int, string> unionAdbannerHandler;

    // A loaded ad is kept here until it is disposed; null means not ready.
    private PangleAd rewardAd;
    private PangleAd fullScreenVideoAd;
    private PangleAd bannerAd;

    #region 激励视频
    public void LoadRewardAd()
    {
        Pangle.LoadAd(RewardAdID, ad =>
        {
            rewardAd = ad;
            unionRewardAdHandler?.Invoke(0, "onAdLoaded");
        }, (code, message) => unionRewardAdHandler?.Invoke(code, "onAdFailedToLoad"));
    }

    public bool RewardADReady() => rewardAd != null;

    /// <summary>
    /// With no loaded ad there is no video to play, which is reported as a video error.
    /// </summary>
    public void ShowRewardAd()
    {
        if (rewardAd == null)
        {
            unionRewardAdHandler?.Invoke(-1, "OnVideoError");
            return;
        }
        rewardAd.PlayVideo(() => unionRewardAdHandler?.Invoke(0, "onRewarded"),
            () => unionRewardAdHandler?.Invoke(0, "onAdClosed"));
    }

    public void DisposeRewardAds()
    {
        rewardAd = null;
    }
    #endregion

    #region 全屏视频
    public void LoadFullScreenVideoAd()
    {
        Pangle.LoadAd(FullScreenVideoID, ad =>
        {
            fullScreenVideoAd = ad;
            unionFullScreenHandler?.Invoke(0, "OnFullScreenVideoCached");
        }, (code, message) => unionFullScreenHandler?.Invoke(code, "OnFullScreenVideoError"));
    }

    public bool FullScreenVideoReady() => fullScreenVideoAd != null;

    public void ShowFullScreenVideoAd()
    {
        if (fullScreenVideoAd == null)
        {
            unionFullScreenHandler?.Invoke(-1, "OnFullScreenVideoError");
            return;
        }
        fullScreenVideoAd.PlayVideo(null, () => unionFullScreenHandler?.Invoke(0, "onAdClosed"));
    }

    public void DisposeFullScreenVideoAd()
    {
        fullScreenVideoAd = null;
    }
    #endregion

    #region 横幅
    public void LoadNativeBannerAd()
    {
        Pangle.LoadAd(BannerAdID, ad =>
        {
            bannerAd = ad;
            unionAdbannerHandler?.Invoke(0, "OnNativeAdLoad");
        }, (code, message) => unionAdbannerHandler?.Invoke(code, "OnNativeAdError"));
    }

    public bool BannerAdsReady() => bannerAd != null;

    public void ShowNativeBannerAd()
    {
        bannerAd?.Show(() => unionAdbannerHandler?.Invoke(0, "BannerOnAdClose"));
    }

    /// <summary>
    /// Hides the shown banner; it stays loaded, so ShowNativeBannerAd shows it again.
    /// </summary>
    public void HideNativeBannerAd()
    {
        bannerAd?.Hide();
    }
    #endregion

    /// <summary>
    /// Loads the splash ad with SlotID and shows it as soon as it loads.
    /// </summary>
    public void LoadSplashAd()
    {
        Pangle.LoadAd(SlotID, ad => ad.Show(null), (code, message) => Debug.LogError("splash ad " + code + ": " + message));
    }
}
