namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Leaderboard Time Span.
    /// </summary>
    public enum LeaderboardTimeSpan
    {
        /// <summary>
        /// Numbering starts at 1, so the zero default names no member.
        /// </summary>
        Daily = 1, Weekly = 2, AllTime = 3,
    }
}
