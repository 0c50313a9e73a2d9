/*
 * Names the two leaderboard collections, public and social, as 1 and 2.
 */
namespace GooglePlayGames.BasicApi
{
	public enum LeaderboardCollection
	{
		Public = 1, Social = 2,
	}
}
