// Stand-in for the maio ad SDK, which can't be had here. No ad can be served: Start reports
// that it is ready, CanShow answers false, and Show fails.
using System;

namespace maio
{
    public static class Maio
    {
        public enum FailReason
        {
            NoAdServed
        }

        public static event Action OnInitialized;
        public static event Action<string, bool> OnChangedCanShow;
        public static event Action<string> OnStartAd;
        public static event Action<string, int, bool, string> OnFinishedAd;
        public static event Action<string> OnClickedAd;
        public static event Action<string> OnClosedAd;
        public static event Action<string, FailReason> OnFailed;

        public static void Start(string mediaId)
        {
            OnInitialized?.Invoke();
        }

        /// <summary>
        /// This stub always answers false, while the real SDK reports whether an ad is ready.
        /// </summary>
        public static bool CanShow()
        {
            return false;
        }

        public static void Show()
        {
            OnFailed?.Invoke("", FailReason.NoAdServed);
        }
    }
}
