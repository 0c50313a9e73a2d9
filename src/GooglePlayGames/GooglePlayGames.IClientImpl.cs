/*
 * Internal contract for platform-specific client parts: building the native platform
 * configuration, creating token clients, placing popups, and fetching player stats through a
 * callback.
 */
namespace GooglePlayGames
{
	internal interface IClientImpl
	{
		GooglePlayGames.Native.PInvoke.PlatformConfiguration CreatePlatformConfiguration(GooglePlayGames.BasicApi.PlayGamesClientConfiguration clientConfig);
		TokenClient CreateTokenClient(bool reset);
		void SetGravityForPopups(global::System.IntPtr apiClient, GooglePlayGames.BasicApi.Gravity gravity);
		void GetPlayerStats(global::System.IntPtr apiClientPtr, global::System.Action<GooglePlayGames.BasicApi.CommonStatusCodes, GooglePlayGames.BasicApi.PlayerStats> callback);
	}
}
