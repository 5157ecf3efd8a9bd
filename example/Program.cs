using System;
using UnityEngine;

// Does the host's part: runs as an Android device, fills in the ad unit IDs that ship empty, runs
// frames and shows a rewarded video, an interstitial and a banner.
Application.isMobilePlatform = true;
AdsUnitConstDefines.UNION_FullScreenVideoID_ANDROID = "example-full-screen-video";
AdsUnitConstDefines.UNION_BannerAdID_ANDROID = "example-banner";
AdsUnitConstDefines.UNION_SplashAdID_ANDROID = "example-splash";

AdsManager ads = AdsManager.Instance;
ads.rewardAction = () => Console.WriteLine("rewardAction ran");
ads.InterstitialAdEnabled = true;
ads.BannerAdEnabled = true;
ads.OnBannerAdReady = msg => Console.WriteLine("banner ready: " + msg);

RunFrames(30);
Console.WriteLine("rewarded video ready: " + ads.IsRewardedVideoReady());
ads.ShowRewardedVideo("example", () => Console.WriteLine("reward received"));
Console.WriteLine("interstitial ready: " + ads.IsInterstitialAdReady());
ads.ShowInterstitialAd("example");
Console.WriteLine("interstitial shown, ready again: " + ads.IsInterstitialAdReady());
Console.WriteLine("banner loaded and shown: " + ads.IsBannerAdReady());
ads.HideBanner();
ads.ShowBannerAd();

static void RunFrames(int count)
{
    for (int i = 0; i < count; i++)
    {
        Time.deltaTime = 1f / 30;
        AdsManager.Instance.Update();
    }
}
