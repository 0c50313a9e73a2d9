namespace GooglePlayGames.BasicApi.Nearby
{
	/// <summary>
	/// OnEndpointLost passes only a string id, not the EndpointDetails from OnEndpointFound, so
	/// keep found endpoints keyed by that id to match them.
	/// </summary>
	public interface IDiscoveryListener
	{
		/// <summary>
		/// Fired when a remote endpoint is found nearby and can be connected to with
		/// Connect().
		/// </summary>
		/// <param name="discoveredEndpoint">A description of the remote endpoint
		/// that connection requests may be sent to.</param>
		void OnEndpointFound(EndpointDetails discoveredEndpoint);

		/// <summary>
		/// Fired when the remote endpoint with the given id can no longer be connected to.
		/// This may happen due to e.g. leaving the Android NEARBY_WIFI_NETWORK
		/// or no longer calling StartAdvertising().
		/// </summary>
		/// <param name="lostEndpointId">The lost endpoint identifier.</param>
		void OnEndpointLost(string lostEndpointId);
	}
}
