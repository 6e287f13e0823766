/*
 * Holds one ad unit's settings and its runtime state. AdFactory reads the type and the intervals.
 * It writes assignedID, lastShown, totalGames, isCurrentlyShown and the ad object.
 */
using UnityEngine;
using GoogleMobileAds.Api;

namespace CyleLio
{
	public class AdConfig
	{
		public static int TYPE_INTERSTITIAL = 0;
		public static int TYPE_BANNER = 1;
		
		public string iosID = string.Empty;
		public string androidID = string.Empty;
		public string assignedID = string.Empty;
		public string name = string.Empty;
		public bool allowedVisible = true;
		public int type = TYPE_INTERSTITIAL;
		
		public float lastShown = 0.0f;
		public int totalGames = 0;
		
		/// <summary>
		/// A value of zero or less turns that test off, and with both off ShowAd never shows this
		/// ad.
		/// </summary>
		public float intervalTime = 0.0f;
		public int intervalGames = 0;
		
		public bool isCurrentlyShown = false;
		
		public InterstitialAd interstital_ad;
		public BannerView banner_ad;
	}
}
