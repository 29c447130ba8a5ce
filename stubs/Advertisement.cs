// Stand-in for the Unity Ads service (UnityEngine.Advertisements): it shows no ad, prints what is
// asked of it, and is ready as soon as it is initialized.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool isSupported { get { return true; } }
        public static bool isInitialized { get; private set; }

        public static void Initialize(string gameId, bool testMode)
        {
            isInitialized = true;
            Console.WriteLine("UnityAds Initialize " + gameId + " testMode=" + testMode);
        }

        public static bool IsReady() { return isInitialized; }
        public static void Show() { Console.WriteLine("UnityAds Show"); }
    }
}
