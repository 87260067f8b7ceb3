// Stand-in for the Google Mobile Ads plug-in: the banner that GoogleAdsManager makes, loads and
// shows. Nothing is drawn; loading and showing print what happened.
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class BannerView
	{
		private readonly string adUnitId;
		private readonly AdSize adSize;
		private readonly AdPosition position;
		private bool loaded;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			this.adUnitId = adUnitId;
			this.adSize = adSize;
			this.position = position;
			Debug.Log("Banner created: ad unit " + adUnitId + ", " + adSize + ", at " + position);
		}

		public void LoadAd(AdRequest request)
		{
			loaded = request != null;
			Debug.Log(loaded ? "Banner ad loaded for ad unit " + adUnitId : "Banner ad not loaded: no request");
		}

		public void Show()
		{
			Debug.Log(loaded ? "Banner shown at " + position + " (" + adSize + ")" : "Banner shown with no ad loaded");
		}
	}
}
