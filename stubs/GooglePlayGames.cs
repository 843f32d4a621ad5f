// Stand-in for the Google Play Games service: it signs the local player in, keeps the best score
// reported to each leaderboard and the achievements reported, for the whole run, and prints its UIs.
using System;
using System.Collections.Generic;
using System.Linq;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
	public class PlayGamesClientConfiguration
	{
		public class Builder
		{
			public PlayGamesClientConfiguration Build() => new PlayGamesClientConfiguration();
		}
	}
}

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		static readonly Dictionary<string, long> best = new Dictionary<string, long>();
		static readonly Dictionary<string, double> achievements = new Dictionary<string, double>();

		public static PlayGamesPlatform Instance { get; private set; }
		public static bool DebugLogEnabled;

		public static void InitializeInstance(PlayGamesClientConfiguration configuration) => Instance = new PlayGamesPlatform();

		public static void Activate() => Social.Active = Instance;

		public ILocalUser localUser => this;

		/// <summary>
		/// Signs in at once with success and no sign-in screen, whereas the real platform can
		/// report failure to the callback.
		/// </summary>
		public void Authenticate(Action<bool> callback)
		{
			Console.WriteLine("Play Games: signed in");
			callback(true);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			Console.WriteLine("Play Games: score " + score + " to " + board);
			if (!best.ContainsKey(board) || score > best[board])
				best[board] = score;
			callback(true);
		}

		public void ReportProgress(string achievement, double progress, Action<bool> callback)
		{
			Console.WriteLine("Play Games: " + achievement + " " + progress);
			achievements[achievement] = progress;
			callback(true);
		}

		public void ShowAchievementsUI() => Console.WriteLine("Play Games achievements: " + string.Join(", ", achievements.Select(a => a.Key + " " + a.Value)));

		public void ShowLeaderboardUI(string board) => Console.WriteLine("Play Games leaderboard " + board + ": " + (best.TryGetValue(board, out long score) ? score.ToString() : "none"));
	}
}
