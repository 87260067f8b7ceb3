// Stand-in for the Google Mobile Ads plug-in: the ad request, the banner size and the failure
// arguments that the banner API and src/GoogleMobileAds/Common/IBannerClient.cs name.
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		private AdRequest()
		{
		}

		public class Builder
		{
			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize(320, 50);

		private readonly int width;
		private readonly int height;

		private AdSize(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		public override string ToString()
		{
			return width + "x" + height;
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
	}
}
