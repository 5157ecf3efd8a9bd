/*
 * Gives game code one lazily created entry point for rewarded, interstitial, banner and splash
 * ads, and forwards each call to an IAdsProvider after its own checks. The Instance getter builds
 * the manager and hands it an Android provider that holds the manager in turn, so the provider can
 * run rewardAction when a video closes. The caller must drive Update every frame, and Update
 * limits the provider's polling to about one call per half second. The banner and interstitial
 * switches live in the provider, so the manager's show, hide and readiness calls do nothing, or
 * report false, until those switches are set true.
 */
using System;
using UnityEngine;

public class AdsManager : IAdsProvider
{
    //用户付费
    public bool isBeakAds = false;   
    /// <summary>
    /// Runs after every granted reward: here for a paid player, and from the provider when a
    /// watched video closes, in both cases after the per-call callback.
    /// </summary>
    public Action rewardAction;


    private static AdsManager instance;


    public static AdsManager Instance
    {
        get
        {
            // The provider gets the new instance and starts SDK initialization in its constructor,
            // so the first read of Instance also begins SDK setup.
            if (instance == null)
            {

                instance = new AdsManager();
                instance.SetProvider(new UnionAdsProviderForAndroid(instance));
            }

            return instance;
        }
    }

    public void Init()
    {
    }


    //adsprovider接口由各广告平台实现
    private IAdsProvider adsProvider;

    #region Banner
    /// <summary>
    /// 横栏广告可用来自适应信息流。(广告加载回调函数参数字符串)
    /// </summary>
    public Action<string> OnBannerAdReady
    {
        get => adsProvider?.OnBannerAdReady;
        // With no provider set, an assigned listener is dropped without notice and the getter
        // returns null.
        set
        {
            if (adsProvider != null)
            {
                adsProvider.OnBannerAdReady = value;
            }
        }
    }

    /// <summary>
    /// 插屏广告开关
    /// </summary>
    public bool InterstitialAdEnabled
    {
        get => adsProvider != null && adsProvider.InterstitialAdEnabled;
        set
        {
            if (adsProvider != null)
            {
                adsProvider.InterstitialAdEnabled = value;
            }
        }
    }

    /// <summary>
    /// 横幅广告开关(全局使用)
    /// </summary>
    public bool BannerAdEnabled
    {
        get => adsProvider != null && adsProvider.BannerAdEnabled;
        set
        {
            if (adsProvider != null)
            {
                adsProvider.BannerAdEnabled = value;
            }
        }
    }
    #endregion

    #region 私有变量
    /// <summary>
    /// 展示插屏计次
    /// </summary>
    private int showInterFlgNum = 3;
    /// <summary>
    /// 定时检测计时变量
    /// </summary>
    private float deltaTimer = 0.5f;
    #endregion
    private AdsManager() { }
    /// <summary>
    /// 设置对接provider
    /// </summary>
    /// <param name="provider"></param>
    public void SetProvider(IAdsProvider provider) => adsProvider = provider;


    public void Update()
    {
        // Because the timer starts at 0.5, the first Update polls at once. After that, at 60
        // frames per second (deltaTime about 0.0167), the provider runs about every 30th frame.
        // Resetting to 0 instead of subtracting 0.5 discards any overshoot.
        deltaTimer += Time.deltaTime;
        //定时检测
        if (deltaTimer >= 0.5f)
        {
            if (adsProvider != null)
            {
                adsProvider.Update();
            }
            deltaTimer = 0;
        }
    }

    /// <summary>
    /// 激励视频是否可用
    /// </summary>
    /// <returns></returns>
    public bool IsRewardedVideoReady() => (adsProvider != null) && adsProvider.IsRewardedVideoReady();

    /// <summary>
    /// 展示激励视频
    /// </summary>
    /// <param name="place"></param>
    public void ShowRewardedVideo(string place, Action receiveRewardCallback)
    {
        // Paid path: the callback runs, then rewardAction, both synchronously and without asking
        // the provider whether a video is ready.
        if (isBeakAds)
        {
            if (receiveRewardCallback != null)
            {
                receiveRewardCallback();
            }
            if (rewardAction != null)
            {
                rewardAction();
            }


        }
        else
        {
            if (adsProvider != null)
            {
                adsProvider.ShowRewardedVideo(place, receiveRewardCallback);
            }
        }
    }

    /// <summary>
    /// 插屏是否可用
    /// </summary>
    /// <returns></returns>
    public bool IsInterstitialAdReady() => (adsProvider != null && InterstitialAdEnabled) && adsProvider.IsInterstitialAdReady();
    /// <summary>
    /// 横幅是否可用
    /// </summary>
    /// <returns></returns>
    public bool IsBannerAdReady() => (adsProvider != null && BannerAdEnabled) && adsProvider.IsBannerAdReady();
    /// <summary>
    /// 显示插屏
    /// </summary>
    public void ShowInterstitialAd(string place)
    {
        // Does nothing while the interstitial switch is off, even if a video has loaded.
        if (adsProvider != null && InterstitialAdEnabled)
        {
            adsProvider.ShowInterstitialAd(place);
            showInterFlgNum = 0;
        }
    }
    /// <summary>
    /// 显示横栏
    /// </summary>

    public void ShowBannerAd(BannerPosition position= BannerPosition.None)
    {
        if (adsProvider != null && BannerAdEnabled)
        {
            adsProvider.ShowBannerAd(position);
        }
    }

    public void ShowSplashAdsProvider()
    {
        if (adsProvider != null)
        {
            adsProvider.ShowSplashAdsProvider();
        }

    }


    /// <summary>
    /// 隐藏横栏
    /// </summary>
    public void HideBanner()
    {
        // Gated on the switch, so a banner shown while the switch was on cannot be hidden through
        // here once the switch is turned off.
        if (adsProvider != null && BannerAdEnabled)
        {
            adsProvider.HideBanner();
        }
    }
}
