// Stand-in for the Unity engine's Social API, which answers through the platform that is
// activated (Play Games here); with none active, nobody is signed in and every report fails.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
        string userName { get; }
        bool authenticated { get; }
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
        void ReportScore(long score, string board, Action<bool> callback);
        void ShowAchievementsUI();
        void ShowLeaderboardUI();
    }
}

namespace UnityEngine
{
    public static class Social
    {
        sealed class Nobody : ILocalUser
        {
            public void Authenticate(Action<bool> callback) => callback?.Invoke(false);
            public string userName => "";
            public bool authenticated => false;
        }

        static readonly ILocalUser nobody = new Nobody();
        /// <summary>
        /// Null means no platform here. Unity instead falls back to its built-in local platform
        /// when none is set.
        /// </summary>
        public static ISocialPlatform Active;

        public static ILocalUser localUser => Active?.localUser ?? nobody;

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (Active != null) Active.ReportProgress(achievementID, progress, callback);
            else callback?.Invoke(false);
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            if (Active != null) Active.ReportScore(score, board, callback);
            else callback?.Invoke(false);
        }

        public static void ShowAchievementsUI() => Active?.ShowAchievementsUI();
        public static void ShowLeaderboardUI() => Active?.ShowLeaderboardUI();
    }
}
