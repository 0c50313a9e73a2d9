namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Callback function for when you get an invitation (via e.g. InvitationBox or a notification popup).
    /// <seealso cref="GooglePlayGames.PlayGamesPlatform.RegisterInvitationDelegate"/>
    /// </summary>
    public delegate void InvitationReceivedDelegate(GooglePlayGames.BasicApi.Multiplayer.Invitation invitation, bool shouldAutoAccept);
}
