// Stand-in for Google Mobile Ads: there is no network, so an interstitial loads at once, unless a test's own
// offline makes its loads fail; Show shows it, and it closes by itself on a later frame, raising OnAdClosed.
// Each step prints.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() => new AdRequest();
		}
	}

	public class BannerView { }

	public class InterstitialAd
	{
		private string adUnitId;
		private bool loaded;
		public event EventHandler<EventArgs> OnAdClosed;
		public static bool offline;

		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

		public void LoadAd(AdRequest request)
		{
			loaded = !offline;
			Console.WriteLine("ad: interstitial " + adUnitId + (loaded ? " loaded" : " failed to load"));
		}

		public bool IsLoaded() => loaded;

		public void Show()
		{
			Console.WriteLine("ad: interstitial " + adUnitId + " shown");
			loaded = false;
			float shown = Time.time;
			Action close = null;
			close = () =>
			{
				if (Time.time <= shown)
					return;
				Engine.Frame -= close;
				Console.WriteLine("ad: interstitial " + adUnitId + " closed");
				OnAdClosed?.Invoke(this, EventArgs.Empty);
			};
			Engine.Frame += close;
		}

		public void Destroy()
		{
			loaded = false;
			Console.WriteLine("ad: interstitial " + adUnitId + " destroyed");
		}
	}
}
