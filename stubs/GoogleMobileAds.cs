// Stand-in for the Google Mobile Ads plug-in for Unity (GoogleMobileAds.Api), which no registry serves:
// a banner or an interstitial loads at once and showing one prints it. No ad network is reached.
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build () { return new AdRequest (); }
		}
	}

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize ();
	}

	public enum AdPosition { Bottom }

	public class BannerView
	{
		string adUnitId;
		public event EventHandler<EventArgs> OnAdLoaded;
		public BannerView (string adUnitId, AdSize adSize, AdPosition position) { this.adUnitId = adUnitId; }

		public void LoadAd (AdRequest request)
		{
			Console.WriteLine ("ad banner " + adUnitId);
			if (OnAdLoaded != null)
				OnAdLoaded (this, EventArgs.Empty);
		}
	}

	public class InterstitialAd
	{
		string adUnitId;
		bool loaded;
		public InterstitialAd (string adUnitId) { this.adUnitId = adUnitId; }
		public void LoadAd (AdRequest request) { loaded = true; }
		public bool IsLoaded () { return loaded; }
		public void Show () { Console.WriteLine ("ad interstitial " + adUnitId); }
	}
}
