/*
 * Member query kinds numbered 0 to 7; None is the default.
 */
namespace MeldaRa
{
    public enum GuildMemberQueryType
    {
        None,
        Mine,
        Theirs,
        Current,
        Members,
        QuitMembers,
        AllMembers,
        OnlineFirst
    }
}
