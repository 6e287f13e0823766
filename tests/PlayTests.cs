/*
 * Plays runs through command strings and checks the HUD text, the scoring, the saved totals and
 * the best, the audio toggle, and that input outside a run does nothing. Game.Start and
 * Game.StartRun reset everything first, so each test begins with only the prefs it passes in.
 * Game.Watch samples the screen every quarter second, so short-lived labels such as orbit rewards
 * can be caught.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests
{
	[Fact]
	public void Start_ShowsTheMainMenu_WithSevenButtonsBelowABestOf10()
	{
		Game.Start(("BestScore", 9));
		// Button names are the text before the first colon on each screen line that holds "Btn:",
		// kept in screen order.
		string[] buttons = Game.Screen().Split('\n').Where(l => l.Contains("Btn:")).Select(l => l.Split(':')[0]).ToArray();
		Assert.Equal(new[] { "AudioBtn", "AchievementsBtn", "HighScoresBtn", "RateAppBtn", "TutorialBtn", "RestoreBtn", "PlayBtn" }, buttons);
	}

	[Fact]
	public void FirstPlay_OpensTheTutorial_WhoseStagesEndInARun()
	{
		// No seenTutorial pref is set, so PlayBtn opens the tutorial instead of a run.
		Game.Start();
		Game.Play("click PlayBtn", "wait 0.6");
		string screen = Game.Screen();
		Assert.Contains("PressHold1_txt: \"PRESS & HOLD\"", screen);
		Assert.DoesNotContain("PlayBtn", screen);
		Game.Play("hold left", "wait 1");
		Assert.Contains("PressHoldInfo2_txt: \"SPEED UP\"", Game.Screen());
		Game.Play("hold right", "wait 1", "release");
		Assert.Contains("AVOID THE ASTEROIDS", Game.Screen());
		Game.Play("wait 4");
		Assert.Contains("Score_txt: \"SCORE: 0000\"", Game.Screen());
	}

	[Fact]
	public void ARun_ScoresItsOrbitsAndANearMiss_OnTheHUD()
	{
		Game.StartRun();
		// One orbit within 3 s gives +2, so the score becomes 0002.
		Assert.Contains("\"+2 ORBIT\"", Game.Watch(3));
		Assert.Contains("Score_txt: \"SCORE: 0002\"", Game.Screen());
		// A graze adds 3, making 2 + 3 = 5. With no saved best, BEST rises with the score to 0005.
		Game.Play("graze");
		string screen = Game.Screen();
		Assert.Contains("\"+3 NEAR MISS\" alpha 1", screen);
		Assert.Contains("Score_txt: \"SCORE: 0005\"", screen);
		Assert.Contains("\"BEST: 0005\"", screen);
		// Past ten rewards the labels are reused, and a reused one shows at full alpha again.
		for (int i = 0; i < 10; i++)
			Game.Play("wait 1", "graze");
		Assert.Contains("\"+3 NEAR MISS\" alpha 1", Game.Screen());
	}

	[Fact]
	public void HoldingRightToTheFastestGivesAFastOrbit_HoldingLeftASlowOne()
	{
		Game.StartRun();
		// Holding right speeds the ship up, so 5 s at full speed must give a fast orbit and never
		// a slow one.
		Game.Play("hold right");
		string fast = Game.Watch(5);
		Assert.Contains("\"+4 FAST ORBIT\"", fast);
		Assert.DoesNotContain("SLOW ORBIT", fast);
		Game.Play("hold left");
		Assert.Contains("\"+5 SLOW ORBIT\"", Game.Watch(10));
	}

	[Fact]
	public void AHit_EndsTheRun_SavesTotalsAndBest_TheMenuShowsThemAndTheLeaderboardTheScore()
	{
		// The near-miss key is spelled as the game reads it. The totals start at 10 orbits, 4 near
		// misses and 2 plays.
		Game.StartRun(("TotalOrbits", 10), ("TotaNearMisses", 4), ("TotalPlays", 2));
		Game.Play("wait 3", "graze", "graze", "hit", "wait 2");
		string screen = Game.Screen();
		// Totals after one run: 10 + 1 orbit = 11, 4 + 2 grazes = 6, and 2 + 1 plays = 3, shown as
		// rockets destroyed. The score is 2 + 3 + 3 = 8.
		Assert.Contains("Stats1: \"ORBITS: 11\"", screen);
		Assert.Contains("Stats2: \"NEAR MISSES: 6\"", screen);
		Assert.Contains("Stats3: \"ROCKETS DESTROYED: 3\"", screen);
		Assert.Contains("PlayBtn", screen);
		Assert.DoesNotContain("Score_txt", screen);
		Assert.Equal(8, PlayerPrefs.GetInt("BestScore"));
		// The leaderboard list has to end with 8 as a whole number.
		Assert.Matches(@"Social \| Open Highscores(.|\n)*leaderboard YOUR_LEADERBOARD_HIGHSCORES_ID: (\d+, )*8\b", Game.Play("click HighScoresBtn"));
	}

	[Fact]
	public void TheAudioButton_TurnsTheSoundOffAndBackOn()
	{
		Game.Start(("seenTutorial", 1));
		Game.Play("click AudioBtn");
		Assert.Contains("AudioBtn: audio_btn alpha 0.4", Game.Screen());
		Game.Play("click AudioBtn");
		Assert.Contains("AudioBtn: audio_btn alpha 1", Game.Screen());
		// With sound on, the hit plays at 0.6. After the toggle it plays at 0, and the newline
		// rules out 0.6 matching.
		Assert.Contains("sound: explosive_hit at volume 0.6", Game.Play("click PlayBtn", "hit", "wait 2"));
		Assert.Contains("sound: explosive_hit at volume 0\n", Game.Play("click AudioBtn", "click PlayBtn", "hit", "wait 2"));
	}

	[Fact]
	public void ANearMissOrAHitOutsideARun_DoesNothing()
	{
		Game.Start(("seenTutorial", 1));
		Assert.Equal("", Game.Play("graze", "hit", "wait 2"));
		// The graze and hit after the run land on the menu, so only the one play counts and no
		// near miss does.
		Game.Play("click PlayBtn", "hit", "wait 2", "graze", "hit", "wait 2");
		Assert.Equal((1, 0), (PlayerPrefs.GetInt("TotalPlays"), PlayerPrefs.GetInt("TotaNearMisses")));
	}

	[Fact]
	public void TheBestNeverFalls()
	{
		// A best of 50 is above what 3 s of play can score, so both the HUD and the saved value
		// stay at 50.
		Game.StartRun(("BestScore", 50));
		Game.Play("wait 3");
		Assert.Contains("\"BEST: 0050\"", Game.Screen());
		Game.Play("hit", "wait 2");
		Assert.Equal(50, PlayerPrefs.GetInt("BestScore"));
	}
}
