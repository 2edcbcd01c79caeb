// Stand-in for Google's mobile ad SDK (GoogleMobileAds.Api): no ad is fetched; each call that shows
// or removes an ad prints a line. See README.md.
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
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public enum AdPosition { Top }

    /// <summary>Shown once loaded.</summary>
    public class BannerView
    {
        readonly string id;
        public BannerView(string adUnitId, AdSize size, AdPosition position) { id = adUnitId; }
        public void LoadAd(AdRequest request) { Console.WriteLine("banner " + id + " shown"); }
        public void Hide() { Console.WriteLine("banner hidden"); }
        public void Destroy() { Console.WriteLine("banner destroyed"); }
    }

    public class InterstitialAd
    {
        readonly string id;
        bool loaded;
        public InterstitialAd(string adUnitId) { id = adUnitId; }
        public void LoadAd(AdRequest request) { loaded = true; }
        public bool IsLoaded() { return loaded; }
        public void Show() { Console.WriteLine("interstitial " + id + " shown"); }
    }
}
