/*
 * Collects fixed names for saved progress. Tags holds value keys, each spelled the same as its
 * identifier, and Constants holds a maximum player ranking position of 10. These are plain
 * compile-time constants that carry no logic of their own.
 */
namespace SaveFilesManager
{
    public class SaveProgress
    {
        public struct Constants
	    {
            /// <summary>
            /// Because it is declared const, the value is copied into each assembly that uses it at
            /// compile time, so changing it requires rebuilding those assemblies.
            /// </summary>
            public const int MaxPlayerRankingPos = 10;
	    }

        /// <summary>
        /// When passed as value tags to SaveFiles, each key becomes an XML element name in the save
        /// file. New keys must therefore be valid XML names other than "User" and "Users", and
        /// renaming a key leaves values saved under the old name unread.
        /// </summary>
        public struct Tags
        {
            public const string PlayedTime = "PlayedTime";
            public const string MaxLevel = "MaxLevel";
            public const string TotalScore = "TotalScore";
            public const string MaxlevelScore = "MaxlevelScore";

            public const string HistoryMode = "HistoryMode";

            //Killed Enemies

            public const string PlayerTimesKilled = "PlayerTimesKilled";
            public const string TotalEnemiesKilled = "TotalEnemiesKilled";
            public const string BasicEnemiesKilled = "BasicEnemiesKilled";
            public const string FlyingEnemiesKilled = "FlyingEnemiesKilled";
            public const string TankEnemiesKilled = "TankEnemiesKilled";
            public const string TankEnemiesHit = "TankEnemiesHit";
            public const string GodEnemiesKilled = "GodEnemiesKilled";
            public const string GodEnemiesHit = "GodEnemiesHit";
            public const string SwarmEnemiesKilled = "SwarmEnemiesKilled";
            public const string SwarmEnemiesHit = "SwarmEnemiesHit";
            public const string TentacleEnemiesKilled = "TentacleEnemiesKilled";
            public const string TentacleEnemiesHit = "TentacleEnemiesHit";
            public const string FallinRocksKilled = "FallinRocksKilled";
            public const string FallinRocksHit = "FallinRocksHit";
            public const string PortalsKilled = "PortalsKilled";
            public const string PortalsHit = "PortalsHit";

            //Made Shots

            public const string BasicShots = "BasicShots";
            public const string FlyingShots = "FlyingShots";
            public const string TankShots = "TankShots";
            public const string GodShots = "GodShots";
            public const string SwarmShots = "SwarmShots";
            public const string ShieldsShots = "ShieldsShots";

            //Player Ranking Info
            public const string PlayerRankingPosName = "PlayerRankingPosName";
            public const string PlayerRankingPosScore = "PlayerRankingPosScore";
        }
    }
}
