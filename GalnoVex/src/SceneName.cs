using MeldaRa;

namespace GalnoVex
{
    /// <summary>
    /// The game's scenes; a member's name is the scene's name, so never rename one.
    /// </summary>
    public enum SceneName
    {
        Start,
        Home,
        Chat,
        Battle,
        BattlePvp,
        BattlePreparation,
        TutorialBattle,
        Victory,
        Story,
        Quests,
        Tasks,
        StarterMissions,
        PveGroupFinder,
        EventPage,
        EventRankings,
        EventRewards,
        CardInventory,
        ChangePortrait,
        Friends,
        Mailbox,
        News,
        Settings,
        Shop,
        GoldShop,
        Iap,
        GuildHub,
        GuildAdmin,
        GuildBrowse,
        GuildCampus,
        GuildMembers,
        GuildMembersShop,
        GuildNewParty,
        GuildRankings,
        GuildSeasonRewards,
        GuildWarActive
    }

    public static class SceneNameExtensions
    {
        /// <summary>
        /// The SceneName of a scene's name; throws for a name that is no SceneName.
        /// </summary>
        public static SceneName ToSceneName(this string sceneName)
        {
            return sceneName.ToEnum<SceneName>();
        }
    }
}
