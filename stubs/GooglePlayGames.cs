// Stand-in for the Play Games sign-in and achievements service: once activated, Social answers
// through it. The local user signs in under the account name the host sets; achievements and
// leaderboard scores keep their latest value. The remaining types are only named by the plug-in
// fragments in src/.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        public static readonly PlayGamesPlatform Instance = new PlayGamesPlatform();
        /// <summary>Set by the host: the account on the device; null when there is none.</summary>
        public static string AccountName;
        public static BasicApi.PlayGamesClientConfiguration Configuration;

        public readonly Dictionary<string, double> achievements = new Dictionary<string, double>();
        public readonly Dictionary<string, long> scores = new Dictionary<string, long>();

        public static void InitializeInstance(BasicApi.PlayGamesClientConfiguration configuration) => Configuration = configuration;

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        public ILocalUser localUser => this;
        public string userName { get; private set; } = "";
        public bool authenticated { get; private set; }

        public void Authenticate(Action<bool> callback)
        {
            authenticated = AccountName != null;
            userName = AccountName ?? "";
            callback?.Invoke(authenticated);
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (authenticated) achievements[achievementID] = progress;
            callback?.Invoke(authenticated);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (authenticated) scores[board] = score;
            callback?.Invoke(authenticated);
        }

        public void ShowAchievementsUI()
        {
            foreach (var a in achievements) Debug.Log($"[play games] achievement {a.Key}: {a.Value}");
        }

        public void ShowLeaderboardUI()
        {
            foreach (var s in scores) Debug.Log($"[play games] leaderboard {s.Key}: {s.Value}");
        }

        /// <summary>Host call: signed out and nothing reported, as on a new device.</summary>
        public void Reset()
        {
            authenticated = false;
            userName = "";
            achievements.Clear();
            scores.Clear();
        }
    }

    public interface TokenClient { }
}

namespace GooglePlayGames.Native.PInvoke
{
    public class PlatformConfiguration { }
}

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public readonly bool savedGames;
        PlayGamesClientConfiguration(bool savedGames) { this.savedGames = savedGames; }

        public class Builder
        {
            bool savedGames;
            public Builder EnableSavedGames() { savedGames = true; return this; }
            public PlayGamesClientConfiguration Build() => new PlayGamesClientConfiguration(savedGames);
        }
    }

    /// <summary>Positive values are successes, the others failures.</summary>
    public enum ResponseStatus { Success = 1, SuccessWithStale = 2, InternalError = -1, NotAuthorized = -2, Timeout = -3 }

    public enum CommonStatusCodes { Success = 0, Error = 13 }

    public class PlayerStats { }

    public interface IEvent { }

    public class PlayGamesUserProfile
    {
        protected PlayGamesUserProfile(string displayName, string playerId, string avatarUrl) { }
    }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Invitation { }
    public class TurnBasedMatch { }
}

namespace GooglePlayGames.BasicApi.Nearby
{
    public struct EndpointDetails { }
}

namespace Com.Google.Android.Gms.Common.Api
{
    public class Status { }
    public class PendingResult<R> { }
    public class GoogleApiClient { }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    public class PlayerStats { }
    public class Stats_LoadPlayerStatsResultObject { }
}
