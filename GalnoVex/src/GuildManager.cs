/*
 * Sends guild requests to the server through the client and routes each guild reply, by its
 * request type, to one of the public callback fields. Requests are sent without waiting, and
 * results come back later in OnBmMessage, which the constructor subscribes for guild responses.
 * Join, accept, create and leave replies update the current install's guild id, and for some of
 * them its rank. They also cache the returned guild by id and re-request the rival list. The
 * constructor asks for the player's guild info and the rivals at once, so GetPlayerGuild returns
 * null and Rivals stays empty until those replies arrive.
 */
#region

using System.Collections.Generic;
using System.Linq;
using MeldaRa;
using UnityEngine;

#endregion

namespace GalnoVex
{
    public class GuildManager
    {
        public delegate void OnAcceptJoinResponse(bool success, string error);

        public delegate void OnCreateResponse(bool success, string error);

        public delegate void OnGetGuildResponse(GuildResponse guildResponse);

        public delegate void OnGuildHelpersResponse(IEnumerable<GameInstall> helpers);

        public delegate void OnGuildHqItemsResponse(GuildHqData guildHqData);

        public delegate void OnGuildHqResponse(GuildHqResponse response);

        public delegate void OnGuildInfoResponse(bool success, string error, ClientGuild clientGuild);

        public delegate void OnGuildListResponse(bool success, string error, IEnumerable<ClientGuild> clientGuilds);

        public delegate void OnGuildMembersResponse(IEnumerable<GameInstall> members);

        public delegate void OnGuildSetInfoResponse(bool success, string error);

        public delegate void OnJoinResponse(bool success, string error);

        public delegate void OnLeaveResponse(bool success, string error);

        public delegate void OnRemoveMemberResponse(bool success, string error);

        public delegate void OnSetRankResponse(string shortId, GuildRank rank, bool success, string error);

        /// <summary>
        /// Holds the most recent SetRank request, because the SetRank reply handler reads the
        /// member id and rank from here rather than from the response. Each call replaces it, so
        /// every reply is reported with the member and rank that were sent last.
        /// </summary>
        private GuildRequest SetRankRequest;

        public GuildManager(ClientContext clientContext)
        {
            Rivals = new List<ClientGuild>();
            ClientContext = clientContext;
            Client = ClientContext.Client;
            // The handler is registered before the two requests below, so their replies already
            // have somewhere to go.
            Client.Subscribe(BmMessageType.GuildResponse, OnBmMessage);


            // Its GuildInfo reply fills the cache entry that GetPlayerGuild reads, and it sets
            // GuildId only when the returned guild matches the current one.
            GetGuildInfo(GameInstalls.Current.GuildId);
            GetRivals();
        }

        public IEnumerable<ClientGuild> Rivals { get; private set; }

        public GuildHqData PlayerGuildHqData { get; private set; }

        private Client Client { get; set; }
        private ClientContext ClientContext { get; set; }

        /// <summary>
        /// Every callback starts as a no-op lambda, so OnBmMessage can invoke it without a null
        /// check. Plain assignment replaces the handler, and += adds another one.
        /// </summary>
        public OnJoinResponse OnJoin = (a, b) => { };
        public OnCreateResponse OnCreate = (a, b) => { };
        public OnLeaveResponse OnLeave = (a, b) => { };
        public OnGuildInfoResponse OnGuildInfo = (a, b, c) => { };
        public OnGuildListResponse OnGuildList = (a, b, c) => { };
        public OnGuildSetInfoResponse OnGuildSetInfo = (a, b) => { };
        public OnAcceptJoinResponse OnAcceptJoin = (a, b) => { };
        public OnSetRankResponse OnSetRank = (a, b, c, d) => { };
        public OnRemoveMemberResponse OnRemoveMember = (a, b) => { };
        public OnGuildHqResponse OnGuildHq = (a) => { };
        public OnGuildHelpersResponse OnGuildHelpers = (a) => { };
        public OnGuildMembersResponse OnGuildMembers = (a) => { };
        public OnGuildHqItemsResponse OnGuildHqItems = (a) => { };
        public OnGetGuildResponse OnGetGuild = (a) => { };

        public ClientGuild GetPlayerGuild()
        {
            return GetGuildById(GameInstalls.Current.GuildId);
        }

        /// <summary>
        /// Guilds keyed by id, written only by SetGuild after successful replies that carry a
        /// guild. Entries are overwritten but never removed.
        /// </summary>
        private readonly Dictionary<string, ClientGuild> GuildsById = new Dictionary<string, ClientGuild>();

        /// <summary>
        /// Returns null for an id that no reply has cached yet.
        /// </summary>
        public ClientGuild GetGuildById(string id)
        {
            if (GuildsById.ContainsKey(id))
            {
                return GuildsById[id];
            }
            return null;
        }

        public Item GetPlayerGuildItem(ItemType itemType)
        {
            // Looks at items with the guild as the owner and takes the first currency item of the
            // given type, or the default when there is none.
            return PlayerItems.Instance.AsOwner(GameInstalls.Current.GuildId).GetCurrencyItems(itemType).FirstOrDefault();
        }

        public void GetGuildHqData(string guildId)
        {
            Client.SendGameMessage(new GuildRequest(GuildRequestType.GetGuildHqData) { GuildId = guildId });
        }

        public void GetMembers(string guildId, GuildMemberQueryType queryType)
        {
            Client.SendGameMessage(new GuildRequest(GuildRequestType.GetMembers) { GuildMemberQueryType = queryType });
        }

        public void GetHelpers()
        {
            Client.SendGameMessage(new GuildRequest(GuildRequestType.GetHelpers));
        }

        public void GetRivals()
        {
            Client.SendGameMessage(new GuildRequest(GuildRequestType.GetRivals));
        }

        public void SetRank(string memberShortId, GuildRank rank)
        {
            // Stored before sending so the SetRank branch of OnBmMessage can report which member
            // and rank the reply concerns.
            SetRankRequest = new GuildRequest(GuildRequestType.SetRank) { MemberShortId = memberShortId, Rank = rank };
            Client.SendGameMessage(SetRankRequest);
        }

        public void RemoveMember(string memberShortId)
        {
            Client.SendGameMessage(new GuildRequest(GuildRequestType.RemoveMember) { MemberShortId = memberShortId });
        }

        public void SetGuildInfo(string name, string desc)
        {
            Client.SendGameMessage(new GuildRequest(GuildRequestType.SetGuildInfo) { GuildName = name, GuildDescription = desc });
        }

        public void GetActiveGuilds()
        {
            Client.SendGameMessage(new GuildRequest(GuildRequestType.GetActiveGuilds));
        }

        public void GetTopRankedGuilds()
        {
            Client.SendGameMessage(new GuildRequest(GuildRequestType.GetTopRankedGuilds));
        }

        public void FindGuildByName(string guildName)
        {
            Client.SendGameMessage(new GuildRequest(GuildRequestType.FindByName) { GuildName = guildName });
        }

        public void GetGuildInfo(string guildId)
        {
            Client.SendGameMessage(new GuildRequest(GuildRequestType.GuildInfo) { GuildId = guildId });
        }

        public void Leave()
        {
            Client.SendGameMessage(new GuildRequest(GuildRequestType.Leave));
        }

        public void Create(string name, string desc)
        {
            Client.SendGameMessage(new GuildRequest(GuildRequestType.Create) { GuildName = name, GuildDescription = desc });
        }

        public void AcceptJoin(string joinRequestMessageId)
        {
            Client.SendGameMessage(new GuildRequest(GuildRequestType.AcceptJoinRequest) { JoinRequestMessageId = joinRequestMessageId });
        }

        public void Join(string guildId)
        {
            Client.SendGameMessage(new GuildRequest(GuildRequestType.JoinRequest) { GuildId = guildId });
        }

        public void GuildHqFurniture()
        {
            Client.SendGameMessage(new GuildRequest(GuildRequestType.GuildHq) { GuildHqRequest = new GuildHqRequest(GuildHqRequestType.GetAll) });
        }

        public void GuildHqFurnitureUpgrade(GuildHqFurniture hqFurniture)
        {
            // The HQ work travels as a nested sub-request, and only the furniture type is taken
            // from the argument.
            var guildRequest = new GuildRequest(GuildRequestType.GuildHq) { GuildHqRequest = new GuildHqRequest(GuildHqRequestType.UpgradeFurniture) };
            guildRequest.GuildHqRequest.GuildHqFurnitureType = hqFurniture.GuildHqFurnitureType;
            Client.SendGameMessage(guildRequest);
        }

        private void OnBmMessage(BmMessage bmMessage)
        {
            var response = bmMessage.GuildResponse;
            // Every branch reads the same GuildResponse. Request types with no case here are
            // ignored.
            switch (response.GuildRequestType)
            {
                case GuildRequestType.JoinRequest:
                    // Join, accept, create and leave share one order: set the player's guild id,
                    // cache the guild, re-request rivals, then notify. The callback therefore runs
                    // after the new membership is recorded.
                    SetPlayerGuild(response);
                    SetGuild(response);
                    GetRivals();
                    // The rank is set only on success and before OnJoin, so a handler that reads
                    // GuildRank already sees the new value.
                    if (response.Success) { GameInstalls.Current.GuildRank = GuildRank.Member; }
                    OnJoin(response.Success, response.Error);
                    break;
                case GuildRequestType.AcceptJoinRequest:
                    SetPlayerGuild(response);
                    SetGuild(response);
                    GetRivals();
                    OnAcceptJoin(response.Success, response.Error);
                    break;
                case GuildRequestType.Create:
                    SetPlayerGuild(response);
                    SetGuild(response);
                    GetRivals();
                    // A successful create makes the player the leader of the new guild.
                    if (response.Success) { GameInstalls.Current.GuildRank = GuildRank.Leader; }
                    OnCreate(response.Success, response.Error);
                    break;
                case GuildRequestType.Leave:
                    SetPlayerGuild(response);
                    SetGuild(response);
                    GetRivals();
                    if (response.Success) { GameInstalls.Current.GuildRank = GuildRank.Member; }
                    OnLeave(response.Success, response.Error);
                    break;
                case GuildRequestType.GuildInfo:
                    // A reply with no team does not touch GuildId here. Only the player's own
                    // team updates GuildId; other teams are cached only.
                    if (response.ClientGuild != null && GameInstalls.Current.GuildId == response.ClientGuild.Id)
                    {
                        SetPlayerGuild(response);
                    }
                    SetGuild(response);
                    OnGuildInfo(response.Success, response.Error, response.ClientGuild);
                    break;
                case GuildRequestType.GetActiveGuilds:
                case GuildRequestType.GetTopRankedGuilds:
                    // Both list queries report through the same callback, so its arguments alone
                    // do not tell which query answered.
                    OnGuildList(response.Success, response.Error, response.GuildList);
                    break;
                case GuildRequestType.SetGuildInfo:
                    OnGuildSetInfo(response.Success, response.Error);
                    break;
                case GuildRequestType.SetRank:
                    OnSetRank(SetRankRequest.MemberShortId, SetRankRequest.Rank, response.Success, response.Error);
                    break;
                case GuildRequestType.RemoveMember:
                    OnRemoveMember(response.Success, response.Error);
                    // OnRemoveMember fires first. The member list is then re-requested, and
                    // OnGuildMembers delivers the updated roster when that second reply arrives.
                    GetMembers(GameInstalls.Current.GuildId, GuildMemberQueryType.AllMembers);
                    break;
                case GuildRequestType.GuildHq:
                    // The HQ data is stored before the callback runs, so handlers can read
                    // PlayerGuildHqData as well as the response.
                    PlayerGuildHqData = response.GuildHqResponse.GuildHqData;
                    if (response.GuildRequestType == GuildRequestType.GuildHq)
                    {
                        OnGuildHq(response.GuildHqResponse);
                    }
                    break;
                case GuildRequestType.GetHelpers:
                    OnGuildHelpers(response.GameInstalls);
                    break;
                case GuildRequestType.GetMembers:
                    OnGuildMembers(response.GameInstalls);
                    break;
                case GuildRequestType.GetRivals:
                    // Replaces the whole rival list. No callback fires, so readers see the change
                    // only by reading Rivals again.
                    Rivals = response.GuildList;
                    break;
                case GuildRequestType.GetGuildHqData:
                    // Writes the same PlayerGuildHqData property as the GuildHq branch, so
                    // whichever reply arrives last wins.
                    PlayerGuildHqData = response.GuildHqData;
                    OnGuildHqItems(response.GuildHqData);
                    break;
                case GuildRequestType.FindByName:
                    // The whole response goes to the callback, and the guild it finds is not
                    // cached.
                    OnGetGuild(response);
                    break;
            }
        }

        private void SetGuild(GuildResponse response)
        {
            // Failed replies and replies without a guild leave the cache unchanged. A reply for an
            // id that is already cached overwrites the older entry.
            if (response.Success && response.ClientGuild != null)
            {
                GuildsById[response.ClientGuild.Id] = response.ClientGuild;
            }
        }

        private void SetPlayerGuild(GuildResponse response)
        {
            // Only successful replies change GuildId. For example, a failed join keeps the
            // previous guild id.
            if (response.Success)
            {
                GameInstalls.Current.GuildId = response.ClientGuild.Id;
            }
        }
    }
}
