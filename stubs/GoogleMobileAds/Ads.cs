// Stand-in for Google Mobile Ads (GoogleMobileAds.Api): only the members the game's scripts call.
// No ad is fetched or drawn; the banner and interstitial keep their state and print what they show.
// It builds with src/, beside the project's own GoogleMobileAds files, for AdPosition.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class BannerView
    {
        readonly AdPosition m_ePosition;
        bool m_bLoaded, m_bShowing;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { m_ePosition = position; }

        public void LoadAd(AdRequest request) { m_bLoaded = true; }

        public void Show()
        {
            m_bShowing = m_bLoaded;
            Console.WriteLine("AdMob: banner shown at " + m_ePosition);
        }

        public void Hide()
        {
            m_bShowing = false;
            Console.WriteLine("AdMob: banner hidden");
        }

        public void Destroy()
        {
            m_bLoaded = m_bShowing = false;
            Console.WriteLine("AdMob: banner destroyed");
        }
    }

    public class InterstitialAd
    {
        bool m_bLoaded;

        public InterstitialAd(string adUnitId) { }

        public void LoadAd(AdRequest request) { m_bLoaded = true; }

        public bool IsLoaded() { return m_bLoaded; }

        // An interstitial is shown once.
        public void Show()
        {
            if (!m_bLoaded) return;
            m_bLoaded = false;
            Console.WriteLine("AdMob: interstitial shown");
        }

        public void Destroy() { m_bLoaded = false; }
    }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class CustomNativeEventArgs : EventArgs { }
}
