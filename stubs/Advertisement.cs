// Stand-in for Unity Ads: there is no ad network, so an ad shown is only counted for the host to show.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static int shown;
        static bool initialized;

        /// <summary>
        /// Both arguments are ignored.
        /// </summary>
        public static void Initialize(string gameId, bool testMode)
        {
            initialized = true;
        }

        public static bool IsReady()
        {
            return initialized;
        }

        public static void Show()
        {
            shown++;
        }
    }
}
