// Stand-in for the ad network: it shows no ads, it logs each one it is asked to show or hide, and it
// has no video to give unless a test's own call makes one ready.
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        internal static readonly HashSet<string> ready = new HashSet<string>();

        public static bool IsReady(string placementId)
        {
            return ready.Contains(placementId);
        }

        /// <summary>
        /// For tests only: the network then has an ad of placementId to give.
        /// </summary>
        public static void MakeReady(string placementId)
        {
            ready.Add(placementId);
        }

        public static void Show(string placementId)
        {
            Debug.Log("ad: show " + placementId);
        }

        public static void Hide(string placementId)
        {
            Debug.Log("ad: hide " + placementId);
        }
    }
}
