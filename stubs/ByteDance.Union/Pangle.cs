// Stand-in for the Pangle (ByteDance Union) ads SDK, an ad service that is not rebuilt here: it
// initializes at once, and loads an ad for any non-empty ad unit ID.
using System;

namespace ByteDance.Union
{
    public static class Pangle
    {
        public static void InitializeSDK(Action<bool, string> callback)
        {
            callback(true, "initialized");
        }

        /// <summary>
        /// Reports the loaded ad to onLoad, or an error code and message to onError when the ad unit
        /// ID is empty.
        /// </summary>
        public static void LoadAd(string codeId, Action<PangleAd> onLoad, Action<int, string> onError)
        {
            if (string.IsNullOrEmpty(codeId))
            {
                onError(1, "ad unit ID is empty");
                return;
            }
            onLoad(new PangleAd(codeId));
        }
    }
}
