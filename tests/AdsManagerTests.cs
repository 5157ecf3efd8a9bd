using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts with new AdsManager and UnionAdMgr singletons, on a device, with every ad unit ID
/// filled in, and reads what the SDK stand-in prints.
/// </summary>
public class AdsManagerTests
{
    private readonly StringWriter output = new StringWriter();

    public AdsManagerTests()
    {
        // Clears the private singleton fields so the next Instance call builds a new object;
        // without this, loaded ads and switches from an earlier test would carry over.
        typeof(AdsManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        typeof(UnionAdMgr).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        Application.isMobilePlatform = true;
        Time.deltaTime = 0.5f;
        // Set before any test first touches AdsManager.Instance, since the first test checks that
        // UnionAdMgr holds these IDs once AdsManager is created.
        AdsUnitConstDefines.UNION_FullScreenVideoID_ANDROID = "full-screen-unit";
        AdsUnitConstDefines.UNION_RewardAdID_ANDROID = "reward-unit";
        AdsUnitConstDefines.UNION_BannerAdID_ANDROID = "banner-unit";
        AdsUnitConstDefines.UNION_SplashAdID_ANDROID = "splash-unit";
        // PlayerSkips is static, so a test that sets it would leak into later tests without this
        // reset.
        ByteDance.Union.PangleAd.PlayerSkips = false;
        Console.SetOut(output);
    }

    [Fact]
    public void SdkInitCopiesTheIdsAndShowsTheSplashOnADevice()
    {
        _ = AdsManager.Instance;

        UnionAdMgr unionAdMgr = UnionAdMgr.Instance();
        Assert.Equal("full-screen-unit", unionAdMgr.FullScreenVideoID);
        Assert.Equal("reward-unit", unionAdMgr.RewardAdID);
        Assert.Equal("banner-unit", unionAdMgr.BannerAdID);
        Assert.Equal("splash-unit", unionAdMgr.SlotID);
        // The splash shows as soon as it loads, so its line is printed during AdsManager's
        // creation.
        Assert.Contains("shows splash-unit", output.ToString());
    }

    [Fact]
    public void RewardedVideoLoadsByPollingRewardsOnceOnCloseTheNextPollLoadsAnotherAndASkippedOneGrantsNothing()
    {
        AdsManager ads = AdsManager.Instance;
        int rewards = 0;
        int rewardActions = 0;
        ads.rewardAction = () => rewardActions++;

        Assert.False(ads.IsRewardedVideoReady());
        ads.Update();
        Assert.True(ads.IsRewardedVideoReady());

        ads.ShowRewardedVideo("test", () => rewards++);
        Assert.Contains("plays video reward-unit", output.ToString());
        Assert.Equal(1, rewards);
        Assert.Equal(1, rewardActions);
        // The played ad is used up, and the next Update loads another.
        Assert.False(ads.IsRewardedVideoReady());

        ads.Update();
        Assert.True(ads.IsRewardedVideoReady());

        // With skipping, PlayVideo calls only the close, so neither counter moves.
        ByteDance.Union.PangleAd.PlayerSkips = true;
        ads.ShowRewardedVideo("test", () => rewards++);
        Assert.Equal(1, rewards);
        Assert.Equal(1, rewardActions);
    }

    [Fact]
    public void FailedRewardedVideoLoadIsRetriedOnTheNextPoll()
    {
        AdsUnitConstDefines.UNION_RewardAdID_ANDROID = "";
        AdsManager ads = AdsManager.Instance;

        ads.Update();
        Assert.False(ads.IsRewardedVideoReady());

        // Set on UnionAdMgr itself, since AdsManager's copy of the IDs is already done.
        UnionAdMgr.Instance().RewardAdID = "reward-unit";
        ads.Update();
        Assert.True(ads.IsRewardedVideoReady());
    }

    [Fact]
    public void RewardIsGrantedAtOnceOffADeviceAndToAPaidPlayer()
    {
        AdsManager ads = AdsManager.Instance;
        int rewards = 0;
        int rewardActions = 0;
        ads.rewardAction = () => rewardActions++;
        ads.Update();

        Application.isMobilePlatform = false;
        ads.ShowRewardedVideo("test", () => rewards++);
        Assert.Equal(1, rewards);

        Application.isMobilePlatform = true;
        ads.isBeakAds = true;
        ads.ShowRewardedVideo("test", () => rewards++);
        Assert.Equal(2, rewards);
        // Across both direct grants rewardAction runs once, and no video plays.
        Assert.Equal(1, rewardActions);
        Assert.DoesNotContain("plays video", output.ToString());
    }

    [Fact]
    public void InterstitialIsOffByItsSwitchThenLoadsByPollingShowsAndTheNextPollLoadsAnother()
    {
        AdsManager ads = AdsManager.Instance;

        ads.Update();
        Assert.False(ads.IsInterstitialAdReady());
        ads.ShowInterstitialAd("test");
        Assert.DoesNotContain("plays video full-screen-unit", output.ToString());

        ads.InterstitialAdEnabled = true;
        // Readiness follows the switch without another Update.
        Assert.True(ads.IsInterstitialAdReady());
        ads.ShowInterstitialAd("test");
        Assert.Contains("plays video full-screen-unit", output.ToString());
        Assert.False(ads.IsInterstitialAdReady());

        ads.Update();
        Assert.True(ads.IsInterstitialAdReady());
    }

    [Fact]
    public void BannerLoadsOnlyWhenEnabledShowsAtOnceTellsItsListenerAndHidesAndShowsAgain()
    {
        AdsManager ads = AdsManager.Instance;
        string heard = null;
        ads.OnBannerAdReady = msg => heard = msg;

        ads.Update();
        Assert.DoesNotContain("banner-unit", output.ToString());

        ads.BannerAdEnabled = true;
        ads.Update();
        Assert.Contains("shows banner-unit", output.ToString());
        // One Update loads the banner, shows it at once and passes the load message to
        // OnBannerAdReady.
        Assert.Equal("OnNativeAdLoad", heard);
        Assert.True(ads.IsBannerAdReady());

        ads.HideBanner();
        // EndsWith checks the last printed line, so hide and show act on the same loaded banner.
        Assert.EndsWith("hides banner-unit" + Environment.NewLine, output.ToString());
        ads.ShowBannerAd();
        Assert.EndsWith("shows banner-unit" + Environment.NewLine, output.ToString());
    }
}
