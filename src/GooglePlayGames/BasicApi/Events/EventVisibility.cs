namespace GooglePlayGames.BasicApi.Events
{

    /// <summary>
    /// Event visibility.
    /// </summary>
    public enum EventVisibility
    {
        /// <summary>
        /// Numbering starts at 1, so the zero default names no member.
        /// </summary>
        Hidden = 1, Revealed = 2,
    }
}
