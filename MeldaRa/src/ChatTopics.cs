/*
 * Derives chat topic strings from a game install. The private topic is its short id, the guild
 * topic is its guild id, the alert topic is the guild id plus a suffix, and the global topic is a
 * fixed default.
 */
namespace MeldaRa
{
    public class ChatTopics
    {
        public GameInstall GameInstall;

        public ChatTopics(GameInstall gameInstall)
        {
            GameInstall = gameInstall;
        }

        /// <summary>
        /// Builds its own install that holds only these two ids, with the Guid stored in its
        /// default hyphenated string form.
        /// </summary>
        public ChatTopics(string shortId, System.Guid guildId)
        {
            GameInstall = new GameInstall();
            GameInstall.GuildId = guildId.ToString();
            GameInstall.ShortId = shortId;
        }

        public string Private()
        {
            return GameInstall.ShortId;
        }

        public string Guild()
        {
            return GameInstall.GuildId;
        }

        public string GuildAlerts()
        {
            // For example, a guild id "abc" gives the topic "abc-Alerts".
            return $"{GameInstall.GuildId}-Alerts";
        }

        public string Global()
        {
            return Defaults.ChatGlobal;
        }
    }
}
