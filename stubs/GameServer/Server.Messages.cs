// Stands in for the game's server: player messages as the client's PlayerMessageManager sends
// them (friend requests and their acceptance, friend removal, private messages, chat) and their
// delivery to the players they are for.
using System.Collections.Generic;
using System.Linq;
using MeldaRa;

namespace GameServer
{
    public partial class Server
    {
        private long LastMessageMicros;

        /// <summary>
        /// Each message is stamped with the sender's short id and the server time and answered
        /// with a PlayerMessageResponse of its type: Success, or Error with the reason. A friend
        /// request is kept in the messages of both players (the sender's copy marks it pending)
        /// until it is accepted, which makes the two friends; the other player is sent the message
        /// on each of their open sessions. Chat goes to the channel (Server.Chat.cs).
        /// </summary>
        [Handles(BmMessageType.PlayerMessage)]
        private void OnPlayerMessage(Session session, BmMessage bmMessage)
        {
            var message = bmMessage.PlayerMessage;
            Player player = session.Player;
            message.From = player.Install.ShortId;
            message.SentAt = MeldaRa.TimeProvider.Current.UtcNow.ToUnixTimeSeconds();
            string error = null;
            Player other = null;
            switch (message.PlayerMessageType)
            {
                case PlayerMessageType.FriendRequest:
                    if (message.To == null || !State.PlayersByShortId.TryGetValue(message.To, out other) || other == player)
                    {
                        error = "Player not found";
                    }
                    else if (player.Data.Friends.Contains(other.Install))
                    {
                        error = "Already friends";
                    }
                    else if (player.Data.PlayerMessages.Any(m => m.PlayerMessageType == PlayerMessageType.FriendRequest && (m.From == other.Install.ShortId || m.To == other.Install.ShortId)))
                    {
                        error = "Friend request pending";
                    }
                    else
                    {
                        message.Id = message.PlayerMessageId = player.Install.ShortId + "." + NextMessageMicros();
                        player.Data.PlayerMessages.Add(message);
                        other.Data.PlayerMessages.Add(message);
                    }

                    break;
                case PlayerMessageType.AcceptFriendRequest:
                    PlayerMessage friendRequest = player.Data.PlayerMessages.FirstOrDefault(m => m.PlayerMessageType == PlayerMessageType.FriendRequest
                        && m.To == player.Install.ShortId && m.PlayerMessageId == message.PlayerMessageId);
                    if (friendRequest == null || !State.PlayersByShortId.TryGetValue(friendRequest.From, out other))
                    {
                        error = "Friend request not found";
                        other = null;
                        break;
                    }

                    player.Data.PlayerMessages.Remove(friendRequest);
                    other.Data.PlayerMessages.Remove(friendRequest);
                    player.Data.Friends.Add(other.Install);
                    other.Data.Friends.Add(player.Install);
                    message.To = other.Install.ShortId;
                    message.FriendId = player.Install.ShortId;
                    break;
                case PlayerMessageType.RemoveFriend:
                    other = player.Data.Friends.Where(f => f.ShortId == message.FriendId).Select(f => State.PlayersByShortId[f.ShortId]).FirstOrDefault();
                    if (other == null)
                    {
                        error = "Not a friend";
                        break;
                    }

                    player.Data.Friends.Remove(other.Install);
                    other.Data.Friends.Remove(player.Install);
                    message.To = other.Install.ShortId;
                    message.FriendId = player.Install.ShortId;
                    break;
                case PlayerMessageType.Private:
                    if (message.To == null || !State.PlayersByShortId.TryGetValue(message.To, out other))
                    {
                        error = "Player not found";
                        break;
                    }

                    message.Id = message.PlayerMessageId = player.Install.ShortId + "." + NextMessageMicros();
                    other.Data.PlayerMessages.Add(message);
                    break;
                case PlayerMessageType.Chat:
                    error = SendToChannel(player, message);
                    break;
                default:
                    Ignored(bmMessage, message.PlayerMessageType);
                    return;
            }

            var response = new PlayerMessageResponse(message.PlayerMessageType, error == null ? PlayerMessageResult.Success : PlayerMessageResult.Error, error);
            response.ChatChannel = message.PlayerMessageType == PlayerMessageType.Chat ? message.To : null;
            session.Send(response);
            if (error == null && other != null)
            {
                SendToPlayers(new[] { other }, message);
            }
        }

        /// <summary>
        /// Sends the message on every open session of those players.
        /// </summary>
        private void SendToPlayers(IEnumerable<Player> players, object message)
        {
            foreach (Session session in Sessions.Where(s => s.Player != null && players.Contains(s.Player)).ToList())
            {
                session.Send(message);
            }
        }

        /// <summary>
        /// Microseconds since the Unix epoch, rising by at least one on each call, so message ids
        /// ("shortId.micros") are unique.
        /// </summary>
        private long NextMessageMicros()
        {
            LastMessageMicros = System.Math.Max(LastMessageMicros + 1, MeldaRa.TimeProvider.Current.UtcNow.ToUnixTimeMilliseconds() * 1000);
            return LastMessageMicros;
        }
    }
}
