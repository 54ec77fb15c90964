using System;
using System.Collections.Generic;
using System.Linq;
using MeldaRa;

namespace GalnoVex
{
    /// <summary>
    /// Request-and-callback forms of the managers' requests: each call sends the request and
    /// hands the next matching reply to its callback alone.
    /// </summary>
    public class ServerWrapper
    {
        public static ServerWrapper Instance { get; private set; }

        public PlayerDataManagerWrapper PlayerDataManagerWrapper { get; private set; }

        public GuildManagerWrapper GuildManagerWrapper { get; private set; }

        public ServerWrapper(ClientContext clientContext)
        {
            PlayerDataManagerWrapper = new PlayerDataManagerWrapper(clientContext.PlayerDataManager);
            GuildManagerWrapper = new GuildManagerWrapper(clientContext.PlayerDataManager);
            Instance = this;
        }
    }

    public class PlayerDataManagerWrapper
    {
        private readonly PlayerDataManager PlayerDataManager;

        public PlayerDataManagerWrapper(PlayerDataManager playerDataManager)
        {
            PlayerDataManager = playerDataManager;
        }

        /// <summary>
        /// Each player found, with whether they are already a friend and whether a friend request
        /// between them and the player is pending (as the player data last received shows).
        /// </summary>
        public void SearchForPlayer(string nickname, Action<List<Tuple<GameInstall, bool, bool>>> callback)
        {
            PlayerDataManager.OnPlayerSearchEvent handler = null;
            handler = result =>
            {
                PlayerDataManager.OnPlayerSearch -= handler;
                string myShortId = GameInstalls.Current.ShortId;
                PlayerData playerData = PlayerDataManager.PlayerData;
                callback(result.GameInstalls.Select(install => Tuple.Create(install,
                    playerData.Friends.Any(friend => friend.ShortId == install.ShortId),
                    playerData.PlayerMessages.Any(m => m.PlayerMessageType == PlayerMessageType.FriendRequest
                        && (m.From == myShortId && m.To == install.ShortId || m.From == install.ShortId && m.To == myShortId))))
                    .ToList());
            };
            PlayerDataManager.OnPlayerSearch += handler;
            PlayerDataManager.PlayerSearch(nickname);
        }

        public void GetFriends(Action<IEnumerable<GameInstall>> callback)
        {
            PlayerDataManager.OnGetFriendsEvent handler = null;
            handler = (friends, strangers) =>
            {
                PlayerDataManager.OnGetFriends -= handler;
                callback(friends);
            };
            PlayerDataManager.OnGetFriends += handler;
            PlayerDataManager.GetFriends();
        }

        /// <summary>
        /// The friend requests sent to the player, with the installs of the players messaging.
        /// </summary>
        public void GetFriendInvites(Action<IEnumerable<PlayerMessage>, IEnumerable<GameInstall>> callback)
        {
            PlayerDataManager.OnPlayerMessagesEvent handler = null;
            handler = (messages, gameInstalls) =>
            {
                PlayerDataManager.OnPlayerMessages -= handler;
                string myShortId = GameInstalls.Current.ShortId;
                callback(messages.Where(m => m.PlayerMessageType == PlayerMessageType.FriendRequest && m.To == myShortId && !LocalNotificationController.Instance.ShouldIgnoreNotification(m.Id)).ToList(), gameInstalls);
            };
            PlayerDataManager.OnPlayerMessages += handler;
            PlayerDataManager.GetMessages();
        }
    }

    public class GuildManagerWrapper
    {
        private readonly PlayerDataManager PlayerDataManager;

        public GuildManagerWrapper(PlayerDataManager playerDataManager)
        {
            PlayerDataManager = playerDataManager;
        }

        /// <summary>
        /// The requests to join the guild, with the installs of the players asking.
        /// </summary>
        public void GetGuildApplications(string guildId, Action<IEnumerable<PlayerMessage>, IEnumerable<GameInstall>> callback)
        {
            PlayerDataManager.OnGuildMessagesEvent handler = null;
            handler = (messages, gameInstalls) =>
            {
                PlayerDataManager.OnGuildMessages -= handler;
                callback(messages.Where(m => m.PlayerMessageType == PlayerMessageType.GuildJoinRequest && m.To == guildId).ToList(), gameInstalls);
            };
            PlayerDataManager.OnGuildMessages += handler;
            PlayerDataManager.GetGuildMessages();
        }
    }
}
