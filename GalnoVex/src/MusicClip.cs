namespace GalnoVex
{
    /// <summary>
    /// The game's songs; None is no song.
    /// </summary>
    public enum MusicClip
    {
        None,
        MainTheme,
        HomeHub,
        RecruitScreen,
        GuildHub,
        GuildBoardRoom,
        StorySegment,
        Battle1,
        Battle2,
        Battle3,
        BattleBoss,
        BattleEvent,
        BattlePvp,
        Victory,
        Defeat
    }
}
