/*
 * Tests the messenger, the ad interval and load rules, and the purchaser directly, without menu
 * clicks. Interstitial resets the game and registers one interstitial config with a game and a
 * time interval. Shows captures the console while the ad is asked for and checks for its "shown"
 * line. Game time passes only through Game.Play waits. The tests share static state, which is why
 * test parallelization is disabled for the assembly.
 */
using System.Linq;
using Billing;
using CyleLio;
using UnityEngine;
using Xunit;

public class CoreTests
{
	[Fact]
	public void BroadcastReachesEachListenerWithItsArgument_AndCleanupDropsThem()
	{
		// Two listeners on "Test" each add one, so one broadcast gives heard 2; "TestInt" adds its
		// argument, so sum is 7.
		int heard = 0, sum = 0;
		Messenger.AddListener("Test", () => heard++);
		Messenger.AddListener("Test", () => heard++);
		Messenger.AddListener<int>("TestInt", n => sum += n);
		Messenger.Broadcast("Test");
		Messenger.Broadcast<int>("TestInt", 7);
		Assert.Equal((2, 7), (heard, sum));

		// Once Cleanup has run, the same broadcasts must reach no listener, so the tuple stays (2,
		// 7).
		Messenger.Cleanup();
		Messenger.Broadcast("Test");
		Messenger.Broadcast<int>("TestInt", 7);
		Assert.Equal((2, 7), (heard, sum));
	}

	static void Interstitial(string name, int games, float seconds)
	{
		Game.Reset();
		AdConfig config = new AdConfig();
		config.name = config.androidID = name;
		config.intervalGames = games;
		config.intervalTime = seconds;
		AdFactory.Add(config, true);
	}

	static bool Shows(string name) => Game.Output(() => AdFactory.ShowAd(name)).Contains(name + " shown");

	[Fact]
	public void GamesInterval_ShowsTheFirstTime_ThenAfterASkippedGame()
	{
		Interstitial("games", 3, 0);
		// After each attempt, a 0.1 s wait gives the ad time to reload, so a false here comes from
		// the interval of 3 and not from an unloaded ad.
		bool[] shown = Enumerable.Range(0, 4).Select(_ => { bool s = Shows("games"); Game.Play("wait 0.1"); return s; }).ToArray();
		Assert.Equal(new[] { true, false, true, false }, shown);
	}

	[Fact]
	public void TimeInterval_ShowsAgainOnlyOnceItHasPassed()
	{
		// With no game interval and 10 s of time: shown at 0 s, refused at 5 s, shown again at
		// exactly 10 s.
		Interstitial("timed", 0, 10);
		Assert.True(Shows("timed"));
		Game.Play("wait 5");
		Assert.False(Shows("timed"));
		Game.Play("wait 5");
		Assert.True(Shows("timed"));
	}

	[Fact]
	public void AnAdNotLoadedYetIsNotShown_TheNextCallShowsItLoaded()
	{
		// An interval of 1 lets every call through, so the immediate second false can only come
		// from the ad not yet reloaded.
		Interstitial("every", 1, 0);
		Assert.True(Shows("every"));
		Assert.False(Shows("every"));
		Game.Play("wait 0.1");
		Assert.True(Shows("every"));
	}

	[Fact]
	public void RemovedAds_AreSaved_AndNeitherLoadNorShow()
	{
		Interstitial("removed", 1, 0);
		// The removal flag refuses the show and saves DontShowAds as 1, and that saved value alone
		// keeps refusing once the flag is cleared.
		AdFactory.shouldRemoveAds = true;
		Assert.False(Shows("removed"));
		AdFactory.shouldRemoveAds = false;
		Assert.Equal(1, PlayerPrefs.GetInt("DontShowAds"));
		Assert.False(Shows("removed"));
		Assert.DoesNotContain("loaded", Game.Output(() => AdFactory.LoadAd("removed")));
	}

	[Fact]
	public void Purchaser_RemovesAdsOnlyOnceNoAdsIsBoughtOrOwned()
	{
		Game.Reset();
		Purchaser purchaser = new Purchaser();
		// NoAds is unpaid here, so neither buying nor restoring may set the removal flag.
		purchaser.purchase(IAPProducts.NoAds);
		purchaser.restore();
		Assert.False(AdFactory.shouldRemoveAds);

		Store.SetPaid(IAPProducts.NoAds, true);
		purchaser.purchase(IAPProducts.NoAds);
		Assert.True(AdFactory.shouldRemoveAds);
		// The flag is cleared so that the restore has to set it again by itself.
		AdFactory.shouldRemoveAds = false;
		purchaser.restore();
		Assert.True(AdFactory.shouldRemoveAds);
	}
}
