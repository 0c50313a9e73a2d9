/*
 * Declares a player-stats load that takes a client and a flag and returns a pending result, plus a
 * result interface that adds player stats to Result's status.
 */
namespace Com.Google.Android.Gms.Games.Stats {
    public interface Stats
    {
        global::Com.Google.Android.Gms.Common.Api.PendingResult<global::Com.Google.Android.Gms.Games.Stats.Stats_LoadPlayerStatsResultObject> loadPlayerStats(global::Com.Google.Android.Gms.Common.Api.GoogleApiClient arg_GoogleApiClient_1, bool arg_bool_2);
    }

    public interface Stats_LoadPlayerStatsResult : global::Com.Google.Android.Gms.Common.Api.Result
    {

        global::Com.Google.Android.Gms.Games.Stats.PlayerStats getPlayerStats();
    }
}
