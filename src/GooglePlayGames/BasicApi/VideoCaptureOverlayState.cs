namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// The video overlay state.
    /// </summary>
    public enum VideoCaptureOverlayState
    {
        /// <summary>
        /// Real states start at 1. 0 names no member and Unknown is -1.
        /// </summary>
        Unknown = -1,
        Shown = 1,
        Started = 2,
        Stopped = 3,
        Dismissed = 4
    }
}
