// Stand-in for one ad loaded by the Pangle ads SDK: it prints a line for each ad that it shows or
// hides.
using System;

namespace ByteDance.Union
{
    public class PangleAd
    {
        private readonly string codeId;

        public PangleAd(string codeId)
        {
            this.codeId = codeId;
        }

        /// <summary>
        /// Set by the host: the player closes each video before its end.
        /// </summary>
        public static bool PlayerSkips { get; set; }

        /// <summary>
        /// Plays the ad as a video: reports the reward when onRewarded is given and the player
        /// watches to the end, then the close.
        /// </summary>
        public void PlayVideo(Action onRewarded, Action onClose)
        {
            Console.WriteLine("[Pangle stand-in] plays video " + codeId);
            if (!PlayerSkips)
            {
                onRewarded?.Invoke();
            }
            onClose();
        }

        /// <summary>
        /// Shows the ad as a banner or splash view. onClose is for the player's close, and this
        /// stand-in has no player, so it is not called here.
        /// </summary>
        public void Show(Action onClose)
        {
            Console.WriteLine("[Pangle stand-in] shows " + codeId);
        }

        public void Hide()
        {
            Console.WriteLine("[Pangle stand-in] hides " + codeId);
        }
    }
}
