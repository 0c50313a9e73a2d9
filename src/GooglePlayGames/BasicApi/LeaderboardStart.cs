namespace GooglePlayGames.BasicApi
{
	/// <summary>
	/// Leaderboard start.
	/// </summary>
	public enum LeaderboardStart
	{
		/// <summary>
		/// Numbering starts at 1, so the zero default names no member.
		/// </summary>
		TopScores = 1, PlayerCentered = 2,
	}
}
