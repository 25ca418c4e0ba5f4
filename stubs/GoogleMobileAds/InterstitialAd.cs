// Stand-in for the Google Mobile Ads Unity plugin v3-v5's InterstitialAd (outside library GoogleMobileAds.Api): reports loaded at once; nothing is displayed.
using System;

namespace GoogleMobileAds.Api
{
    public class InterstitialAd
    {
        public InterstitialAd(string adUnitId)
        {
        }

        public event EventHandler<EventArgs> OnAdLoaded;

        public void LoadAd(AdRequest request)
        {
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }
    }
}
