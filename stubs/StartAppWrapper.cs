// Stand-in for the StartApp ad service: shows no ad, prints each call and keeps whether its banner
// is up; removeBanner, called every frame, prints only when it takes a banner down.
using System;

namespace StartApp
{
    public static class StartAppWrapper
    {
        public enum BannerType { AUTOMATIC }
        public enum BannerPosition { BOTTOM }

        static bool bannerUp;

        public static void init() { Console.WriteLine("StartApp init"); }
        public static void loadAd() { Console.WriteLine("StartApp loadAd"); }
        public static void showAd() { Console.WriteLine("StartApp showAd"); }

        public static void addBanner(BannerType type, BannerPosition position)
        {
            bannerUp = true;
            Console.WriteLine("StartApp addBanner " + type + " " + position);
        }

        public static void removeBanner(BannerPosition position)
        {
            if (bannerUp) Console.WriteLine("StartApp removeBanner " + position);
            bannerUp = false;
        }
    }
}
