// Stand-in for Google Play Games (GooglePlayGames, GooglePlayGames.BasicApi): no service is reached.
// It signs in a local player, keeps what it is sent and prints a line for each call.
using System;
using System.Collections.Generic;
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
        public static PlayGamesPlatform Instance { get; private set; }

        /// <summary>Achievement progress and increments by id, the best score by leaderboard.</summary>
        public readonly Dictionary<string, double> progress = new Dictionary<string, double>();
        public readonly Dictionary<string, int> increments = new Dictionary<string, int>();
        public readonly Dictionary<string, long> scores = new Dictionary<string, long>();

        /// <summary>
        /// The configuration is ignored and each call makes a fresh instance, so earlier progress,
        /// increments and scores are dropped; the plugin keeps the configuration it is given.
        /// </summary>
        public static void InitializeInstance(PlayGamesClientConfiguration configuration)
        {
            Instance = new PlayGamesPlatform();
            Console.WriteLine("Play Games: initialised");
        }

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            Console.WriteLine("Play Games: activated");
            return Instance;
        }

        public ILocalUser localUser => this;
        public bool authenticated { get; private set; }

        /// <summary>
        /// Sign-in always succeeds and the callback runs before this returns; the plugin calls back
        /// only once the service has answered.
        /// </summary>
        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            Console.WriteLine("Play Games: signed in the local player");
            callback(true);
        }

        public void ReportProgress(string achievementID, double value, Action<bool> callback)
        {
            progress[achievementID] = value;
            Console.WriteLine($"Play Games: achievement {achievementID} at {value}%");
            callback(true);
        }

        public void IncrementAchievement(string achievementID, int steps, Action<bool> callback)
        {
            increments[achievementID] = increments.GetValueOrDefault(achievementID) + steps;
            Console.WriteLine($"Play Games: achievement {achievementID} incremented to {increments[achievementID]}");
            callback(true);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            scores[board] = Math.Max(score, scores.GetValueOrDefault(board, long.MinValue));
            Console.WriteLine($"Play Games: score {score} posted to {board}");
            callback(true);
        }

        public void ShowAchievementsUI() => Console.WriteLine("Play Games: achievements UI shown");

        public void ShowLeaderboardUI() => Console.WriteLine("Play Games: leaderboard UI shown");
    }
}
