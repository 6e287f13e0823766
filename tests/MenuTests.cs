/*
 * Drives the whole game through its menu buttons and checks the analytics, store, ad and share
 * lines printed, and the text left on screen. Each test starts a fresh game with chosen saved
 * prefs. Commands run through Game.Play, which returns only what those commands printed. Some
 * tests seed UnityEngine.Random so that runs repeat. TwoRuns plays two quick runs and then reads
 * the menu, where the endgame interstitial would be due again.
 */
using Billing;
using CyleLio;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void AchievementsButton_ListsWhatARunEarned()
	{
		Game.StartRun();
		// The hit ends the run, and the 2 s wait brings the menu back before the achievements are
		// opened.
		Game.Play("wait 3", "graze", "graze", "graze", "hit", "wait 2");
		string output = Game.Play("click AchievementsBtn");
		Assert.Contains("analytics: Social | Open Achievements", output);
		Assert.Contains("YOUR_ACHIEVEMENT_TRIPLE_CLOSE_CALL_ID", output);
		Assert.Contains("YOUR_ACHIEVEMENT_SPACE_CADET_ID", output);
		// MIDSHIPMAN is absent, so the list holds only what was earned and not every achievement.
		Assert.DoesNotContain("MIDSHIPMAN", output);
	}

	[Fact]
	public void RateButton_OpensTheStorePage()
	{
		Game.Start();
		string output = Game.Play("click RateAppBtn");
		Assert.Contains("analytics: Social | Rate App", output);
		Assert.Contains("open URL: market://details?id=com.cylelio.orbit", output);
	}

	[Fact]
	public void TutorialButton_ShowsTheTutorialWithoutTheMenu_AndItsEndStartsARun()
	{
		// The tutorial is marked as seen, so it can only come from its own button here and not
		// from PlayBtn.
		Game.Start(("seenTutorial", 1));
		Game.Play("click TutorialBtn", "wait 0.6");
		string screen = Game.Screen();
		Assert.Contains("PRESS & HOLD", screen);
		Assert.DoesNotContain("Btn", screen);
		// Holding left, then right, then releasing steps through the tutorial stages, and the 4 s
		// wait lets the last one hand over to a run at score 0.
		Game.Play("hold left", "wait 1", "hold right", "wait 1", "release", "wait 4");
		Assert.Contains("SCORE: 0000", Game.Screen());
	}

	// Two runs: the second menu after them would show the interstitial.
	static string TwoRuns() => Game.Play("click PlayBtn", "hit", "wait 2", "click PlayBtn", "hit", "wait 2", "screen");

	[Fact]
	public void NoAdsButton_UnpaidKeepsTheAds_BoughtRemovesThem()
	{
		UnityEngine.Random.InitState(2);
		// The best here is 10. With a best of 9, the main-menu button test finds no NoAdsBtn.
		Game.Start(("BestScore", 10), ("seenTutorial", 1));
		string output = Game.Play("click NoAdsBtn");
		Assert.Contains("analytics: InAppPurchase | Clicked", output);
		Assert.Contains("store: buy com.cylelio.orbit.noads: not paid", output);
		Assert.Contains("ad: interstitial YOUR_ANDROID_INTERSTITIAL_ENDGAME_ID shown", TwoRuns());

		Store.SetPaid(IAPProducts.NoAds, true);
		// After paying, one run brings back the menu with the button so it can be clicked. The two
		// runs after that show no ad, and both purchase buttons are gone.
		Game.Play("click PlayBtn", "hit", "wait 2", "click NoAdsBtn");
		output = TwoRuns();
		Assert.DoesNotContain("ad: ", output);
		Assert.DoesNotContain("NoAdsBtn", output);
		Assert.DoesNotContain("RestoreBtn", output);
		Assert.Equal(1, PlayerPrefs.GetInt("DontShowAds"));
	}

	[Fact]
	public void RestoreButton_NothingOwnedChangesNothing_OwnedRemovesTheAds()
	{
		Game.Start(("seenTutorial", 1));
		// When nothing is owned, restore prints "not owned" and the button stays on the menu.
		Assert.Contains("store: restore com.cylelio.orbit.noads: not owned", Game.Play("click RestoreBtn"));
		Assert.Contains("RestoreBtn", Game.Screen());

		Store.SetPaid(IAPProducts.NoAds, true);
		Game.Play("click RestoreBtn");
		string output = TwoRuns();
		Assert.DoesNotContain("ad: ", output);
		Assert.DoesNotContain("RestoreBtn", output);
		Assert.Equal(1, PlayerPrefs.GetInt("DontShowAds"));
	}

	[Fact]
	public void FacebookButton_SharesTheBestScore()
	{
		UnityEngine.Random.InitState(1);
		Game.Start(("BestScore", 12));
		string output = Game.Play("click FacebookBtn");
		Assert.Contains("analytics: Social | Challenge Friends Clicked", output);
		// The shared link carries the saved best, 12, as its score.
		Assert.Contains("facebook: share http://www.cylelio.com/orbit?score=12", output);
		Assert.Contains("analytics: Social | Challenge Friends Success", output);
	}

	[Fact]
	public void TheEndgameInterstitial_ShowsOnTheFirstMenuThenEveryOtherOne_AndIsReloadedWhenClosedOrNotLoaded()
	{
		string start = Game.Start(("seenTutorial", 1));
		// The start has to load, show, close and destroy the ad and then load a new one, in that
		// order, so the first menu shows it and a closed ad is replaced.
		Assert.Matches("loaded(.|\n)*shown(.|\n)*closed(.|\n)*destroyed(.|\n)*loaded", start);
		// The menu after one run shows nothing, and the menu after the second shows the ad, so it
		// comes every other menu.
		Assert.DoesNotContain("shown", Game.Play("click PlayBtn", "hit", "wait 2"));
		Assert.Contains("shown", Game.Play("click PlayBtn", "hit", "wait 2"));

		// A load that failed at the start is asked for again, and the ad shows once it has loaded.
		GoogleMobileAds.Api.InterstitialAd.offline = true;
		// Offline, the load at start fails, so nothing is shown. Back online, a later load
		// succeeds and the ad shows within two runs.
		start = Game.Start(("seenTutorial", 1));
		GoogleMobileAds.Api.InterstitialAd.offline = false;
		Assert.DoesNotContain("shown", start);
		Assert.Contains("shown", TwoRuns());
	}
}
