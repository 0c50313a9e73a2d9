namespace GooglePlayGames.BasicApi.Events
{
    /// <summary>
    /// Fetches report their outcome through callbacks carrying a ResponseStatus, not return values.
    /// IncrementEvent takes a uint, so it cannot decrement, and it offers no callback to confirm
    /// the server write.
    /// </summary>
    public interface IEventsClient
    {
        /// <summary>
        /// Fetches all events from a source.
        /// </summary>
        /// <param name="source">Data source.</param>
        /// <param name="callback">Callback that will be called when the operation completes.</param>
        void FetchAllEvents(DataSource source, global::System.Action<ResponseStatus, global::System.Collections.Generic.List<IEvent>> callback);

        /// <summary>
        /// Fetches a certain event.
        /// </summary>
        /// <param name="source">Data source.</param>
        /// <param name="eventId">Event id.</param>
        /// <param name="callback">Callback that will be called when the operation completes.</param>
        void FetchEvent(DataSource source, string eventId, global::System.Action<ResponseStatus, IEvent> callback);

        /// <summary>
        /// Increments an event. This modifies the cached event value immediately; the real increment with the server is
        /// last-write-wins, and it is possible for an increment to silently get overwritten by an external modification
        /// of an event after the client has fetched its values from the server. If the event is subsequently
        /// synchronized with the server (by downloading from it or uploading to it), there is no way for the client to
        /// detect that the data was stale and get the latest.
        /// </summary>
        /// <param name="eventId">Event id.</param>
        /// <param name="stepsToIncrement">Number of steps to increment the event counter by.</param>
        void IncrementEvent(string eventId, uint stepsToIncrement);
    }
}
