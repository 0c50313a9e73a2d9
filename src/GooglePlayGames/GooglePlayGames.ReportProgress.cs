/*
 * Delegate type that reports a progress value for an id and takes a success callback.
 */
namespace GooglePlayGames
{

	internal delegate void ReportProgress(string id, double progress, global::System.Action<bool> callback);
}
