// Stands in for the game's server: chat channels (a guild's channel is named by its guild id),
// their history and the delivery of chat messages to the players on a channel.
using System.Collections.Generic;
using System.Linq;
using MeldaRa;

namespace GameServer
{
    public partial class Server
    {
        /// <summary>
        /// The chat messages of each channel, oldest first.
        /// </summary>
        private readonly Dictionary<string, List<ChatMessage>> ChatChannels = new Dictionary<string, List<ChatMessage>>();

        /// <summary>
        /// A chat message to a guild's channel goes to its members, to any other channel to every
        /// player online; the sender gets it back too, as the client shows only what the channel
        /// sends. The server puts the sender's nickname in ChatFrom. Answers the error, or null.
        /// </summary>
        private string SendToChannel(Player player, PlayerMessage message)
        {
            if (string.IsNullOrEmpty(message.To) || string.IsNullOrEmpty(message.Message))
            {
                return "No channel or message";
            }

            bool guildChannel = State.Guilds.ContainsKey(message.To);
            if (guildChannel && player.Install.GuildId != message.To)
            {
                return "Not a member of the guild";
            }

            message.ChatFrom = player.Install.Nickname;
            message.FromPortraitId = player.Install.PortraitId;
            if (!ChatChannels.TryGetValue(message.To, out var history))
            {
                ChatChannels[message.To] = history = new List<ChatMessage>();
            }

            history.Add(new ChatMessage { ChannelName = message.To, PlayerMessage = message });
            SendToPlayers(State.Players.Values.Where(p => !guildChannel || p.Install.GuildId == message.To), message);
            return null;
        }

        /// <summary>
        /// Answers the last FetchCount messages of the topic's channel (all of them for a count of
        /// 0 or less), oldest first; a guild's channel only to its members.
        /// </summary>
        [Handles(BmMessageType.ChatHistoryRequest)]
        private void OnChatHistoryRequest(Session session, BmMessage message)
        {
            var request = message.ChatHistoryRequest;
            if (request.ChatHistoryRequestType != ChatHistoryRequestType.GetChatHistory && request.ChatHistoryRequestType != ChatHistoryRequestType.Fetch)
            {
                Ignored(message, request.ChatHistoryRequestType);
                return;
            }

            var history = new List<ChatMessage>();
            if (request.Topic != null && ChatChannels.TryGetValue(request.Topic, out var channel)
                && (!State.Guilds.ContainsKey(request.Topic) || session.Player.Install.GuildId == request.Topic))
            {
                history = channel.Skip(request.FetchCount > 0 ? System.Math.Max(0, channel.Count - request.FetchCount) : 0).ToList();
            }

            session.Send(new ChatHistory(request.Topic, history));
        }
    }
}
