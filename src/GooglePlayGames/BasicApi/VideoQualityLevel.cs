namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// The video quality level of a capture. Capture should be started at a specific level. Use
    /// IsCaptureAvailable() to check if a given quality level is available for the project (if it is not, starting the
    /// capture with that quality level will fail).
    /// </summary>
    public enum VideoQualityLevel
    {
        /// <summary>
        /// Unknown is -1. The real levels run 0 to 3 in rising quality, so a numeric comparison
        /// orders them.
        /// </summary>
        Unknown = -1,
        // corresponds to VIDEO_CAPTURE_QUALITY_SD
        SD = 0,
        // corresponds to VIDEO_CAPTURE_QUALITY_HD
        HD = 1,
        // corresponds to VIDEO_CAPTURE_QUALITY_XHD
        XHD = 2,
        // corresponds to VIDEO_CAPTURE_QUALITY_FULLHD
        FullHD = 3,
    }
}
