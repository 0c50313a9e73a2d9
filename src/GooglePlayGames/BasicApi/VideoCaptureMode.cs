namespace GooglePlayGames.BasicApi
{

    /// <summary>
    /// The video capture mode of Android MediaRecorder.
    /// </summary>
    public enum VideoCaptureMode
    {
        /// <summary>
        /// Unknown sits at -1, below the real modes at 0 and 1.
        /// </summary>
        Unknown = -1,
        // corresponds to MEDIA_RECORDER_TYPE_FILE
        File = 0,
        // corresponds to MEDIA_RECORDER_TYPE_STREAM
        Stream = 1
    }
}
