// Stand-in for Unity Ads: Initialize shows no ad.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        /// <summary>
        /// Empty body here: nothing is initialized, unlike Unity Ads.
        /// </summary>
        public static void Initialize(string gameId, bool testMode) { }
    }
}
