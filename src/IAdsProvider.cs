using System;

/// <summary>
/// One ad platform as AdsManager calls it; each platform's provider implements it.
/// </summary>
public interface IAdsProvider
{
    Action<string> OnBannerAdReady { get; set; }

    bool InterstitialAdEnabled { get; set; }

    bool BannerAdEnabled { get; set; }

    void Update();

    bool IsRewardedVideoReady();

    void ShowRewardedVideo(string place, Action receiveRewardCallback);

    bool IsInterstitialAdReady();

    bool IsBannerAdReady();

    void ShowInterstitialAd(string place);

    void ShowBannerAd(BannerPosition position);

    void ShowSplashAdsProvider();

    void HideBanner();
}
