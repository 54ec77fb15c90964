// Stands in for the game's server: guilds.
using System.Linq;
using MeldaRa;

namespace GameServer
{
    public partial class Server
    {
        [Handles(BmMessageType.GuildRequest)]
        private void OnGuildRequest(Session session, BmMessage message)
        {
            var request = message.GuildRequest;
            var response = new GuildResponse(request.GuildRequestType, true);
            switch (request.GuildRequestType)
            {
                case GuildRequestType.GuildInfo:
                    // The client reads ClientGuild.Id of every answer, so an unknown guild (or none,
                    // for a player in no guild) answers a failure with an empty guild.
                    if (request.GuildId == null || !State.Guilds.TryGetValue(request.GuildId, out ClientGuild guild))
                    {
                        response.Success = false;
                        response.Error = "Guild not found";
                        guild = new ClientGuild();
                    }

                    response.ClientGuild = guild;
                    break;
                case GuildRequestType.GetRivals:
                    // Every guild but the player's own.
                    response.GuildList = State.Guilds.Values.Where(g => g.Id != session.Player.Install.GuildId).ToList();
                    break;
                default:
                    Ignored(message, request.GuildRequestType);
                    return;
            }

            session.Send(response);
        }
    }
}
