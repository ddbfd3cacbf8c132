// Stand-in for Google Play Games (GooglePlayGames.PlayGamesPlatform) and Unity's Social API (UnityEngine.Social,
// UnityEngine.SocialPlatforms.ILocalUser): sign-in always succeeds; reported achievements and scores are kept
// and logged; the achievements and leaderboards "UIs" log what is kept.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static bool DebugLogEnabled { get; set; }

        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

        /// <summary>
        /// Only returns the instance, whereas the Google Play Games Activate also sets it as
        /// Social.Active, the platform that Social calls go to.
        /// </summary>
        public static PlayGamesPlatform Activate()
        {
            return Instance;
        }

        public void SignOut()
        {
            Social.SignOut();
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    /// <summary>
    /// Declares only Authenticate, whereas Unity's ILocalUser also has authenticated, friends,
    /// userName, id and more.
    /// </summary>
    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
    }
}

namespace UnityEngine
{
    public static class Social
    {
        sealed class LocalUser : ILocalUser
        {
            public bool authenticated { get; set; }

            public void Authenticate(Action<bool> callback)
            {
                authenticated = true;
                Debug.Log("signed in");
                callback(true);
            }
        }

        static readonly LocalUser user = new LocalUser();
        static readonly Dictionary<string, double> achievements = new Dictionary<string, double>();
        static readonly Dictionary<string, long> scores = new Dictionary<string, long>();

        static Social()
        {
            Engine.Resetting += () =>
            {
                user.authenticated = false;
                achievements.Clear();
                scores.Clear();
            };
        }

        // For tests: achievement id -> last reported progress.
        public static IReadOnlyDictionary<string, double> Achievements { get; } = new ReadOnlyDictionary<string, double>(achievements);

        // For tests: leaderboard id -> last reported score.
        public static IReadOnlyDictionary<string, long> Scores { get; } = new ReadOnlyDictionary<string, long>(scores);

        public static ILocalUser localUser
        {
            get { return user; }
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            scores[board] = score;
            Debug.Log("score " + board + " " + score.ToString(CultureInfo.InvariantCulture));
            callback(true);
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            achievements[achievementID] = progress;
            Debug.Log("achievement " + achievementID + " " + progress.ToString(CultureInfo.InvariantCulture));
            callback(true);
        }

        public static void ShowAchievementsUI()
        {
            if (achievements.Count == 0)
            {
                Debug.Log("achievements: none");
            }
            foreach (KeyValuePair<string, double> a in achievements)
            {
                Debug.Log("achievements: " + a.Key + " " + a.Value.ToString(CultureInfo.InvariantCulture));
            }
        }

        public static void ShowLeaderboardUI()
        {
            if (scores.Count == 0)
            {
                Debug.Log("leaderboards: none");
            }
            foreach (KeyValuePair<string, long> s in scores)
            {
                Debug.Log("leaderboards: " + s.Key + " " + s.Value.ToString(CultureInfo.InvariantCulture));
            }
        }

        internal static void SignOut()
        {
            user.authenticated = false;
        }
    }
}
