// Stand-in for the Google Mobile Ads plug-in (GoogleMobileAds.Api): no ad service is reached. An
// interstitial is loaded as soon as it is asked for, and showing it says so in the log.
namespace GoogleMobileAds.Api
{
    using UnityEngine;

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

    public enum AdPosition { Bottom }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
        public void LoadAd(AdRequest request) { loaded = true; }
        public bool IsLoaded() { return loaded; }
        public void Show() { Debug.Log("Interstitial shown: " + adUnitId); }
    }

    public class BannerView
    {
        public BannerView(string adUnitId, AdSize size, AdPosition position) { }
        public void LoadAd(AdRequest request) { }
        public void Hide() { }
        public void Destroy() { }
    }
}
