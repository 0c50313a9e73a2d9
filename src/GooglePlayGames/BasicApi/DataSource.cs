namespace GooglePlayGames.BasicApi
{

    /// <summary>
    /// Data source used in fetching Events or Quests.
    /// </summary>
    public enum DataSource
    {
        /// <summary>
        /// ReadNetworkOnly skips any cache, at the cost of a network round trip.
        /// </summary>
        ReadCacheOrNetwork,
        ReadNetworkOnly
    }
}
