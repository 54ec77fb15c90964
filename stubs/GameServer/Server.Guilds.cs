// Stands in for the game's server: guilds, their members, ranks and requests to join. Every
// install is in one guild: a new one in the NPC guild, which it leaves by creating a guild or by
// being accepted into one, and to which it returns when it leaves or is removed.
using System;
using System.Collections.Generic;
using System.Linq;
using MeldaRa;

namespace GameServer
{
    public partial class Server
    {
        /// <summary>
        /// The NPC guild and the guilds' size, as the client's settings file names them
        /// (NpcGuildId, NpcGuildName, MaxGuildMembers).
        /// </summary>
        public const string NpcGuildId = "6e70c000-0000-4000-8000-000000000001";

        public const string NpcGuildName = "Newcomers";

        public const int MaxGuildMembers = 30;

        /// <summary>
        /// The ranks a guild gives, lowest first; a member acts only on members and ranks below
        /// its own.
        /// </summary>
        private static readonly GuildRank[] GuildRanks = { GuildRank.Member, GuildRank.Officer, GuildRank.Leader };

        /// <summary>
        /// Answers each request type with a GuildResponse of that type; a refused request answers
        /// Success false with the reason in Error. Requests about members and the headquarters are
        /// about the player's own guild.
        /// </summary>
        [Handles(BmMessageType.GuildRequest)]
        private void OnGuildRequest(Session session, BmMessage message)
        {
            var request = message.GuildRequest;
            var player = session.Player;
            ClientGuild own = PlayerGuild(player);
            var response = new GuildResponse(request.GuildRequestType, true);
            string error = null;
            switch (request.GuildRequestType)
            {
                case GuildRequestType.GuildInfo:
                    // An unknown guild (or none) answers a failure with an empty guild.
                    if (request.GuildId == null || !State.Guilds.TryGetValue(request.GuildId, out ClientGuild guild))
                    {
                        error = "Guild not found";
                        guild = new ClientGuild();
                    }

                    response.ClientGuild = guild;
                    break;
                case GuildRequestType.FindByName:
                    response.ClientGuild = State.Guilds.Values.FirstOrDefault(g => SameName(g.Name, request.GuildName));
                    error = response.ClientGuild == null ? "Guild not found" : null;
                    break;
                case GuildRequestType.GetActiveGuilds:
                    response.GuildList = State.Guilds.Values.Where(g => g.MemberCount > 0).ToList();
                    break;
                case GuildRequestType.GetTopRankedGuilds:
                    response.GuildList = RankGuilds();
                    break;
                case GuildRequestType.GetRivals:
                    // Every player guild but the player's own.
                    response.GuildList = RankGuilds().Where(g => g.Id != player.Install.GuildId).ToList();
                    break;
                case GuildRequestType.GetMembers:
                    response.GameInstalls = Members(own.Id)
                        .OrderBy(i => request.GuildMemberQueryType == GuildMemberQueryType.OnlineFirst && i.OnlineStatus != OnlineStatus.Online)
                        .ToList();
                    break;
                case GuildRequestType.GetHelpers:
                    // The other members, who can stand for the guild beside the player.
                    response.GameInstalls = Members(own.Id).Where(i => i != player.Install).ToList();
                    break;
                case GuildRequestType.Create:
                    error = CreateGuild(player, request.GuildName?.Trim(), request.GuildDescription);
                    response.ClientGuild = PlayerGuild(player);
                    break;
                case GuildRequestType.SetGuildInfo:
                    error = own.Id == NpcGuildId || player.Install.GuildRank != GuildRank.Leader ? "Only the leader can change the guild"
                        : string.IsNullOrWhiteSpace(request.GuildName) ? "A guild needs a name"
                        : State.Guilds.Values.Any(g => g != own && SameName(g.Name, request.GuildName)) ? "Another guild has that name"
                        : null;
                    if (error == null)
                    {
                        own.Name = request.GuildName.Trim();
                        own.Description = request.GuildDescription;
                    }

                    break;
                case GuildRequestType.JoinRequest:
                    // Asks to join: the request waits among the player's messages until the guild's
                    // leader accepts it; the player stays where it is meanwhile.
                    error = AskToJoin(player, request.GuildId);
                    response.ClientGuild = own;
                    break;
                case GuildRequestType.AcceptJoinRequest:
                    error = AcceptJoin(player, request.JoinRequestMessageId);
                    response.ClientGuild = own;
                    break;
                case GuildRequestType.Leave:
                    error = own.Id == NpcGuildId ? "Not in a guild"
                        : player.Install.GuildRank == GuildRank.Leader && own.MemberCount > 1 ? "The leader cannot leave a guild with other members"
                        : null;
                    if (error == null)
                    {
                        MoveToGuild(player, NpcGuild(), GuildRank.Member);
                    }

                    response.ClientGuild = PlayerGuild(player);
                    break;
                case GuildRequestType.SetRank:
                    error = CheckRankOver(player, request.MemberShortId, out Player member)
                        ?? (RankOf(request.Rank) < 0 || RankOf(request.Rank) >= RankOf(player.Install.GuildRank) ? "Cannot give that rank" : null);
                    if (error == null)
                    {
                        member.Install.GuildRank = request.Rank;
                    }

                    break;
                case GuildRequestType.RemoveMember:
                    error = CheckRankOver(player, request.MemberShortId, out Player removed);
                    if (error == null)
                    {
                        MoveToGuild(removed, NpcGuild(), GuildRank.Member);
                    }

                    break;
                case GuildRequestType.GuildHq:
                    response.GuildHqResponse = GuildHq(player, request.GuildHqRequest);
                    break;
                case GuildRequestType.GetGuildHqData:
                    response.GuildHqData = GuildHqData(State.Guilds.ContainsKey(request.GuildId ?? string.Empty) ? request.GuildId : own.Id);
                    break;
                default:
                    Ignored(message, request.GuildRequestType);
                    return;
            }

            response.Success = error == null;
            response.Error = error;
            session.Send(response);
        }

        /// <summary>
        /// Puts a new install in the NPC guild.
        /// </summary>
        private void JoinNpcGuild(Player player)
        {
            MoveToGuild(player, NpcGuild(), GuildRank.Member);
        }

        private ClientGuild NpcGuild()
        {
            if (!State.Guilds.TryGetValue(NpcGuildId, out ClientGuild guild))
            {
                guild = new ClientGuild { Id = NpcGuildId, Name = NpcGuildName, CreatedAt = MeldaRa.TimeProvider.Current.UtcNow.ToString("o") };
                State.Guilds[guild.Id] = guild;
            }

            return guild;
        }

        private ClientGuild PlayerGuild(Player player)
        {
            return State.Guilds.TryGetValue(player.Install.GuildId ?? string.Empty, out ClientGuild guild) ? guild : NpcGuild();
        }

        private IEnumerable<GameInstall> Members(string guildId)
        {
            return State.Players.Values.Select(p => p.Install).Where(i => i.GuildId == guildId);
        }

        private static bool SameName(string name, string other)
        {
            return string.Equals(name, other?.Trim(), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// A guild made by a player of the NPC guild, with a name no guild has: the player leads
        /// it, and it starts with its funds and an empty headquarters.
        /// </summary>
        private string CreateGuild(Player player, string name, string description)
        {
            if (player.Install.GuildId != NpcGuildId)
            {
                return "Already in a guild";
            }

            if (string.IsNullOrEmpty(name))
            {
                return "A guild needs a name";
            }

            if (State.Guilds.Values.Any(g => SameName(g.Name, name)))
            {
                return "Another guild has that name";
            }

            var guild = new ClientGuild
            {
                Id = Guid.NewGuid().ToString(),
                Name = name,
                Description = description,
                CreatedAt = MeldaRa.TimeProvider.Current.UtcNow.ToString("o"),
                OwnerShortId = player.Install.ShortId
            };
            State.Guilds[guild.Id] = guild;
            State.GuildItems[guild.Id] = new List<Item> { new Item(ItemType.GuildFunds, guild.Id, StartingGuildFunds, ItemAvailability.Available, null) };
            MoveToGuild(player, guild, GuildRank.Leader);
            return null;
        }

        /// <summary>
        /// A player of the NPC guild asks to join another guild, once: a GuildJoinRequest message
        /// from the player to the guild, kept among the player's messages.
        /// </summary>
        private string AskToJoin(Player player, string guildId)
        {
            if (player.Install.GuildId != NpcGuildId)
            {
                return "Already in a guild";
            }

            if (guildId == null || guildId == NpcGuildId || !State.Guilds.ContainsKey(guildId))
            {
                return "Guild not found";
            }

            if (player.Data.PlayerMessages.Any(m => m.PlayerMessageType == PlayerMessageType.GuildJoinRequest && m.To == guildId))
            {
                return "Already asked to join this guild";
            }

            player.Data.PlayerMessages.Add(new PlayerMessage(player.Install.ShortId, guildId, PlayerMessageType.GuildJoinRequest)
            {
                Id = Guid.NewGuid().ToString(),
                FromPortraitId = player.Install.PortraitId
            });
            return null;
        }

        /// <summary>
        /// The leader takes the player who asked into the guild, while it has room; the player, when
        /// online, is told as an accepted join.
        /// </summary>
        private string AcceptJoin(Player player, string messageId)
        {
            Player asking = State.Players.Values.FirstOrDefault(p => p.Data.PlayerMessages.Any(m => m.Id == messageId
                && m.PlayerMessageType == PlayerMessageType.GuildJoinRequest && m.To == player.Install.GuildId));
            if (asking == null)
            {
                return "No such request to join";
            }

            if (player.Install.GuildRank != GuildRank.Leader)
            {
                return "Only the leader can accept members";
            }

            ClientGuild guild = PlayerGuild(player);
            if (guild.MemberCount >= MaxGuildMembers)
            {
                return "The guild is full";
            }

            MoveToGuild(asking, guild, GuildRank.Member);
            SendToPlayers(new[] { asking }, new GuildResponse(GuildRequestType.AcceptJoinRequest, true) { ClientGuild = guild });
            return null;
        }

        /// <summary>
        /// The requests to join the player's guild, with the installs of the players asking, as
        /// GetGuildMessages answers.
        /// </summary>
        private void GuildJoinRequests(Player player, PlayerData answer)
        {
            var asking = State.Players.Values.Where(p => p.Data.PlayerMessages.Any(m => m.PlayerMessageType == PlayerMessageType.GuildJoinRequest && m.To == player.Install.GuildId)).ToList();
            answer.PlayerMessages = asking.SelectMany(p => p.Data.PlayerMessages.Where(m => m.PlayerMessageType == PlayerMessageType.GuildJoinRequest && m.To == player.Install.GuildId)).ToList();
            answer.GameInstalls = asking.Select(p => p.Install).ToList();
        }

        /// <summary>
        /// The other member of the player's own guild (not the NPC guild) that the short id names,
        /// when the player outranks it.
        /// </summary>
        private string CheckRankOver(Player player, string shortId, out Player member)
        {
            State.PlayersByShortId.TryGetValue(shortId ?? string.Empty, out member);
            if (member == null || member == player || member.Install.GuildId != player.Install.GuildId || player.Install.GuildId == NpcGuildId)
            {
                return "Not a member of your guild";
            }

            return RankOf(player.Install.GuildRank) > RankOf(member.Install.GuildRank) ? null : "Your rank is not above theirs";
        }

        /// <summary>
        /// The place of the rank among those a guild gives, -1 for any other.
        /// </summary>
        private static int RankOf(GuildRank rank)
        {
            return Array.IndexOf(GuildRanks, rank);
        }

        /// <summary>
        /// Moves the player to the guild at the rank, ending the player's requests to join, and
        /// hands it the guild's items if it is online; a guild its last member leaves is gone.
        /// </summary>
        private void MoveToGuild(Player player, ClientGuild guild, GuildRank rank)
        {
            if (State.Guilds.TryGetValue(player.Install.GuildId ?? string.Empty, out ClientGuild left) && --left.MemberCount == 0 && left.Id != NpcGuildId)
            {
                State.Guilds.Remove(left.Id);
                State.GuildHqs.Remove(left.Id);
                State.GuildItems.Remove(left.Id);
            }

            guild.MemberCount++;
            player.Install.GuildId = guild.Id;
            player.Install.GuildRank = rank;
            player.Data.PlayerMessages.RemoveAll(m => m.PlayerMessageType == PlayerMessageType.GuildJoinRequest);
            if (State.GuildItems.TryGetValue(guild.Id, out List<Item> items))
            {
                items.ForEach(i => SendGuildItem(i, PlayerItemUpdateType.Add, i.Quantity, player));
            }

            RankGuilds();
        }

        /// <summary>
        /// The player guilds by their points, most first (the older first between equals), each
        /// given its place from 1.
        /// </summary>
        private List<ClientGuild> RankGuilds()
        {
            var ranked = State.Guilds.Values.Where(g => g.Id != NpcGuildId).OrderByDescending(g => g.GuildPoints).ThenBy(g => g.CreatedAt).ToList();
            for (int i = 0; i < ranked.Count; i++)
            {
                ranked[i].Rank = i + 1;
            }

            return ranked;
        }
    }
}
