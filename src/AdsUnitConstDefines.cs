/// <summary>
/// 广告常量定义 ADS unit const defines.
/// </summary>
class AdsUnitConstDefines
{
    // ANDROID
    #region
    public static string APP_ANDROID_ID = "YOUR_APP_ID_ANDROID";
    /// <summary>
    /// These Android slot IDs are copied into the SDK manager only when InitUnionSDK succeeds;
    /// changing them afterwards does not change the values the manager holds.
    /// </summary>
    public static string UNION_FullScreenVideoID_ANDROID = "";
    public static string UNION_RewardAdID_ANDROID = "YOUR_REWARD_AD_ID_ANDROID";
    public static string UNION_BannerAdID_ANDROID = "";
    public static string UNION_SplashAdID_ANDROID = "";



    #endregion


    // IOS
    #region
    public static string APP_IOS_ID = "YOUR_APP_ID_IOS";
    /// <summary>
    /// The Android provider never reads the iOS values.
    /// </summary>
    public static string UNION_FullScreenVideoID_IOS = "";
    public static string UNION_RewardAdID_IOS = "YOUR_REWARD_AD_ID_IOS";
    public static string UNION_BannerAdID_IOS = "";
    public static string UNION_SplashAdID_IOS = "";

    #endregion
    public static bool isTest = false;
}
