/*
 * Holds fixed client tuning values as static fields: tile animation timing and size, the deck card
 * limit, guild war season times, battle camera motion, battle point awards and default audio
 * volumes.
 */
namespace GalnoVex
{
    /// <summary>
    /// These are static readonly rather than const, so they are read at run time and are not copied
    /// into the code that uses them at compile time.
    /// </summary>
    public class ClientDefaults
    {
        //tile defaults
        public static readonly float TileSwapSpeed = 0.2f;
        public static readonly float TileSwapAcceleration = 0.6f;
        public static readonly float TileWrongSwapReturnSpeed = 0.2f;
        public static readonly float TileMoveDuration = 0.15f;
        public static readonly float TileDestroyDuration = 0.2f;
        public static readonly float TileSize = 115;
        public static readonly int MaxStaffCardsPerDeck = 10;

        //guild war season defaults
        public static readonly int GuildWarSeasonActiveHour1 = 14;
        public static readonly int GuildWarSeasonActiveHour2 = 20;
        public static readonly int GuildWarSeasonActiveMinutes = 30;

        //camera effects defaults
        public static readonly float BattleCameraMoveSpeed = 0.06f;
        public static readonly float BattleCameraZoomSpeed = 0.5f;
        public static readonly float BattlCameraZoomOrthographicSize = 10f;
        /// <summary>
        /// This field has no initializer, so it stays at 0f.
        /// </summary>
        public static readonly float BattleCameraZoomPeakDelay;

        //battle points defaults
        public static readonly float BattlePointsBasePointRate = 100f;
        public static readonly float BattlePointsForExecutivePlayed = 2500f;
        public static readonly float BattlePointsForItemActivated = 1000f;
        public static readonly float BattlePointsDamage = 100f;
        public static readonly float BattlePointsHeal = 100f;
        
        public static readonly float DefaultMusicVolume = 0.5f;
        public static readonly float DefaultSfxVolume = 0.66f;
    }
}
