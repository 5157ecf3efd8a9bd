using System;
using UnityEngine;

// Does the host's part: runs as an Android device, fills in the ad unit IDs that ship empty, runs
// frames and shows a rewarded video.
Application.isMobilePlatform = true;
AdsUnitConstDefines.UNION_FullScreenVideoID_ANDROID = "example-full-screen-video";
AdsUnitConstDefines.UNION_BannerAdID_ANDROID = "example-banner";
AdsUnitConstDefines.UNION_SplashAdID_ANDROID = "example-splash";

AdsManager ads = AdsManager.Instance;
ads.rewardAction = () => Console.WriteLine("rewardAction ran");

RunFrames(30);
Console.WriteLine("rewarded video ready: " + ads.IsRewardedVideoReady());
ads.ShowRewardedVideo("example", () => Console.WriteLine("reward received"));

static void RunFrames(int count)
{
    for (int i = 0; i < count; i++)
    {
        Time.deltaTime = 1f / 30;
        AdsManager.Instance.Update();
    }
}
