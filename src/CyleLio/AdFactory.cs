using System;
using System.Collections.Generic;
using UnityEngine;
using GoogleMobileAds.Api;

namespace CyleLio
{
	public class AdFactory
	{
		private static List<AdConfig> adConfigs = new List<AdConfig>();
		public static bool shouldRemoveAds = false;

		public static void Add(AdConfig config, bool load)
		{
			// Each platform loads its own ad unit ID.
#if UNITY_IOS
			config.assignedID = config.iosID;
#else
			config.assignedID = config.androidID;
#endif

			adConfigs.Add(config);
			
			if (load)
				LoadAd(config.name);
		}
		
		private static AdConfig GetByName(string name)
		{
			foreach (AdConfig config in adConfigs)
			{
				if (config.name == name)
				{
					return config;
				}
			}
			
			return null;
		}

		public static void LoadAd(string name)
		{
			// Once set, this persisted flag blocks loading and showing on every later run.
			if (PlayerPrefs.GetInt("DontShowAds", 0) == 1)
				return;
			
			if (shouldRemoveAds)
			{
				PlayerPrefs.SetInt("DontShowAds", 1);
				return;
			}
			
			AdConfig config = GetByName(name);
			if (config == null)
				return;
			
			if (config.type == AdConfig.TYPE_INTERSTITIAL)
			{
				config.interstital_ad = new InterstitialAd(config.assignedID);
				AdRequest request = new AdRequest.Builder().Build();
				config.interstital_ad.LoadAd(request);
			}
		}

		public static void ShowAd(string name)
		{
			AdConfig config = GetByName(name);
			
			if (PlayerPrefs.GetInt("DontShowAds", 0) == 1)
				return;
			
			if (shouldRemoveAds)
			{
				PlayerPrefs.SetInt("DontShowAds", 1);
				return;
			}

			if (config == null)
				return;
			
			if (config.type == AdConfig.TYPE_INTERSTITIAL)
			{
				bool timeMet = true;
				// lastShown 0 means nothing shown yet, so the time test passes.
				if (config.intervalTime > 0)
				{
					float diff = Time.time - config.lastShown;
					if (diff < config.intervalTime && config.lastShown != 0)
						timeMet = false;
				}
				else
				{
					timeMet = false;
				}
				
				bool gameMet = true;
				// Counter rises before the check. With intervalGames 3, a show resets it to 1;
				// later calls make 2 (skip) and 3 (show).
				if (config.intervalGames > 0)
				{
					config.totalGames++;
					if (config.totalGames < config.intervalGames && config.totalGames != 1)
						gameMet = false;
					
				}
				else
				{
					gameMet = false;
				}
				
				// Either criterion alone is enough to show.
				if (timeMet == false && gameMet == false)
					return;
				
				if (config.interstital_ad.IsLoaded())
				{
					config.interstital_ad.Show();
					config.totalGames = 1;
					config.lastShown = Time.time;
					
					config.isCurrentlyShown = true;
					// Each show follows a LoadAd that builds a new InterstitialAd, so this handler
					// is attached to a fresh object.
					config.interstital_ad.OnAdClosed += HandleOnInterstitialClosed;
				}
				else
				{
					// Not loaded, for example when the load failed: load it again, so we can try again next time
					config.totalGames = 0;
					// Both counters reset, so the next call passes both tests.
					config.lastShown = 0.0f;
					config.interstital_ad.Destroy();
					LoadAd(config.name);
				}
			}
		}
		
		private static void HandleOnInterstitialClosed(object sender, EventArgs args)
		{
			// Only the first config flagged as shown is destroyed and reloaded.
			foreach (AdConfig config in adConfigs)
			{
				if (config.isCurrentlyShown)
				{
					config.interstital_ad.Destroy();
					config.isCurrentlyShown = false;
					
					LoadAd(config.name);
					
					return;
				}
			}
		}
	}
}
