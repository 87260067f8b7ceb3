using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common {
/// <summary>
/// Banner implementations raise these events as the ad loads, fails, opens, closes or leaves the
/// app.
/// </summary>
internal interface IBannerClient {
    event EventHandler<EventArgs> OnAdLoaded;

    /// <summary>
    /// Failed loads pass AdFailedToLoadEventArgs instead of plain EventArgs.
    /// </summary>
    event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

    event EventHandler<EventArgs> OnAdOpening;

    event EventHandler<EventArgs> OnAdClosed;

    event EventHandler<EventArgs> OnAdLeavingApplication;

    // Creates a Banner view.
    void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

    // Loads an ad.
    void LoadAd(AdRequest request);

    // Show the Banner ad.
    void ShowBannerView();

    // Hide the Banner ad.
    void HideBannerView();

    // Destroys the banner ad.
    void DestroyBannerView();
}
}
