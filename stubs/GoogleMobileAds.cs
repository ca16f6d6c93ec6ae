// Stand-in for the Google Mobile Ads plug-in, an ad service: no network. LoadAd marks the ad loaded;
// Show raises OnAdClosed at once, as when the player closes the ad. Not the plug-in's code.
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() => new AdRequest();
		}
	}

	public class InterstitialAd
	{
		bool loaded;
		public event EventHandler<EventArgs> OnAdClosed;

		public InterstitialAd(string adUnitId)
		{
		}

		public void LoadAd(AdRequest request) => loaded = true;
		public bool IsLoaded() => loaded;
		public void Show() => OnAdClosed?.Invoke(this, EventArgs.Empty);
	}
}
