using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// The bottom banner: requested as each test is created and shown on the resume screens.
/// </summary>
public class GoogleAdsManager : MonoBehaviour
{
	private BannerView bannerView;

	/// <summary>
	/// The banner view is made once; every call loads a new request into it.
	/// </summary>
	public void RequestBanner()
	{
		if (bannerView == null)
		{
			string adUnitId = "YOUR_ADMOB_BANNER_AD_UNIT_ID";
			bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);
		}
		AdRequest request = new AdRequest.Builder().Build();
		bannerView.LoadAd(request);
	}

	public void ShowBanner()
	{
		if (bannerView == null)
		{
			RequestBanner();
		}
		bannerView.Show();
	}
}
