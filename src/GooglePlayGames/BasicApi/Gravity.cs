namespace GooglePlayGames.BasicApi
{

    /// <summary>
    /// Specifies horizontal position of Google+ sign in popups.
    /// <seealso cref="PlayGamesPlatform.SetGravityForPopups"/>
    /// </summary>
    public enum Gravity
    {
        /// <summary>
        /// The values copy Android gravity constants, so they are not sequential. Don't renumber
        /// them.
        /// </summary>
        TOP = 48, BOTTOM = 80, LEFT = 3, RIGHT = 5, CENTER_HORIZONTAL = 1 //android.view.Gravity
    }
}
