/*
 * Names every sound effect the game can request. AudioManager gives each member a library entry,
 * adding a blank clip for any member without a configured clip, and skips None when asked to play
 * it.
 */
namespace GalnoVex
{
    /// <summary>
    /// The game's sound effects; None plays nothing.
    /// </summary>
    public enum SoundEffect
    {
        None,
        GenericMenuClick,
        GenericMenuClickInvalid,
        CardLevelUp,
        GuildFurnitureLevelUp,
        UiLootChestAppeared,
        UiLootChestOpened,
        GachaThreeStarPull,
        GachaFourStarPull,
        GachaFiveStarPull,
        BattleBoardTransition,
        BattleTileSwap,
        BattleTileSwapInvalid,
        BattleTileDestroyed,
        BattleTileConverted,
        BattleChain,
        BattleChain2,
        BattleChain3,
        BattleChain4,
        BattleSpecialTileCreated,
        BattleSpecialTileActivated,
        BattleExecCardSelect,
        BattleExecCardActivated,
        BattleHitCritical,
        BattleHealed
    }
}
