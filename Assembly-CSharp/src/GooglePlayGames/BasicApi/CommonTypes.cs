/*
 * Defines the data-source choice, the leaderboard collection, start and time-span enums, and a
 * delegate that receives an invitation with an auto-accept flag.
 */
using System.Runtime.CompilerServices;

namespace GooglePlayGames.BasicApi
{
    public enum DataSource
    {
        ReadCacheOrNetwork,
        ReadNetworkOnly,
    }

    public enum LeaderboardCollection
    {
        /// <summary>
        /// Values start at 1, so default(LeaderboardCollection), which is 0, matches no member; the
        /// other leaderboard enums share this.
        /// </summary>
        Public = 1,
        Social = 2,
    }

    public enum LeaderboardStart
    {
        TopScores = 1,
        PlayerCentered = 2,
    }

    public enum LeaderboardTimeSpan
    {
        Daily = 1,
        Weekly = 2,
        AllTime = 3,
    }

    // Invitation received delegate.
    public delegate void InvitationReceivedDelegate(
        GooglePlayGames.BasicApi.Multiplayer.Invitation invitation,
        bool shouldAutoAccept);
}
