namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// Payloads are raw bytes, so both ends must agree on their layout. Messages not sent reliably
    /// may be lost, so don't rely on them for state that must arrive.
    /// </summary>
    public interface IMessageListener
    {
        /// <summary>
        /// Called when a message is received.
        /// </summary>
        /// <param name="remoteEndpointId">The endpoint identifier the
        /// message was received from.</param>
        /// <param name="data">The message data payload.</param>
        /// <param name="isReliableMessage">If set to <c>true</c> the
        /// received message was sent reliably.</param>
        void OnMessageReceived(string remoteEndpointId, byte[] data, bool isReliableMessage);

        /// <summary>
        /// Called when the remote endpoint we're connected to disconnects.
        /// </summary>
        /// <param name="remoteEndpointId">The endpoint identifier of the
        /// remote endpoint that disconnected.</param>
        void OnRemoteEndpointDisconnected(string remoteEndpointId);
    }
}
