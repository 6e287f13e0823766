// Stand-in for Google Play Games, which needs a sign-in and a network: it keeps the scores and achievements
// reported through Social in memory and prints them when its leaderboard or achievements screen is shown.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		private Dictionary<string, List<long>> scores = new Dictionary<string, List<long>>();
		private HashSet<string> unlocked = new HashSet<string>();

		public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

		public static PlayGamesPlatform Activate()
		{
			Social.Active = Instance;
			return Instance;
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (!scores.ContainsKey(board))
				scores[board] = new List<long>();
			scores[board].Add(score);
			callback?.Invoke(true);
		}

		// An achievement at 100 is unlocked.
		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (progress >= 100)
				unlocked.Add(achievementID);
			callback?.Invoke(true);
		}

		public void ShowAchievementsUI()
		{
			Console.WriteLine("play games: achievements unlocked: " + string.Join(", ", unlocked));
		}

		public void ShowLeaderboardUI(string leaderboardId)
		{
			IEnumerable<long> board = scores.ContainsKey(leaderboardId) ? scores[leaderboardId].OrderByDescending(s => s) : Enumerable.Empty<long>();
			Console.WriteLine("play games: leaderboard " + leaderboardId + ": " + string.Join(", ", board));
		}
	}
}
