// Stands in for the game's server: the guilds' headquarters, whose furniture the officers buy and
// upgrade from the guild's funds, and the items a guild owns.
using System.Linq;
using MeldaRa;

namespace GameServer
{
    public partial class Server
    {
        /// <summary>
        /// A new guild's funds: enough for the conference table, which comes before every other
        /// piece of furniture.
        /// </summary>
        private const int StartingGuildFunds = 100000;

        /// <summary>
        /// GetAll answers SuccessGetGuildHqFurniture; an upgrade answers Success or why it is
        /// refused. Every answer holds the guild's headquarters and funds as they now stand.
        /// </summary>
        private GuildHqResponse GuildHq(Player player, GuildHqRequest request)
        {
            string guildId = PlayerGuild(player).Id;
            GuildHqData hq = GuildHqData(guildId);
            Item funds = State.GuildItems.TryGetValue(guildId, out var items) ? items.FirstOrDefault(i => i.ItemType == ItemType.GuildFunds) : null;
            GuildHqResponseType result;
            switch (request?.GuildHqRequestType)
            {
                case GuildHqRequestType.GetAll:
                    result = GuildHqResponseType.SuccessGetGuildHqFurniture;
                    break;
                case GuildHqRequestType.UpgradeFurniture:
                    result = UpgradeFurniture(player, hq, funds, request.GuildHqFurnitureType);
                    break;
                default:
                    result = GuildHqResponseType.NonExistentAction;
                    break;
            }

            return new GuildHqResponse(request, result) { GuildHqData = hq, GuildFunds = funds?.Quantity ?? 0 };
        }

        /// <summary>
        /// Refused, in the order the client's furniture screen checks: in the NPC guild, below
        /// officer, at the furniture's highest level, short of funds, and for any piece but the
        /// conference table at the conference table's level. Else the guild pays the cost and the
        /// piece goes up a level; its members online are told of the funds left.
        /// </summary>
        private GuildHqResponseType UpgradeFurniture(Player player, GuildHqData hq, Item funds, GuildHqFurnitureType type)
        {
            GuildHqFurniture furniture = hq.GetByFurnitureType(type);
            int cost = furniture.CostToLevelUp();
            if (player.Install.GuildId == NpcGuildId)
            {
                return GuildHqResponseType.NotAuthorized;
            }

            if (player.Install.GuildRank != GuildRank.Leader && player.Install.GuildRank != GuildRank.Officer)
            {
                return GuildHqResponseType.NotCorrectRank;
            }

            if (furniture.IsMaxLevel())
            {
                return GuildHqResponseType.MaxLevel;
            }

            if (funds.Quantity < cost)
            {
                return GuildHqResponseType.NotEnoughGuildFunds;
            }

            if (type != GuildHqFurnitureType.ConferenceTable && furniture.Level == hq.GetFurnitureLevel(GuildHqFurnitureType.ConferenceTable))
            {
                return GuildHqResponseType.NotHighEnoughLevel;
            }

            funds.Quantity -= cost;
            hq.UpgradeGuildHqFurniture(type);
            SendGuildItem(funds, PlayerItemUpdateType.Update, -cost);
            return GuildHqResponseType.Success;
        }

        /// <summary>
        /// Tells the members of the item's guild who are online (or only the player given) of
        /// the item as it now stands.
        /// </summary>
        private void SendGuildItem(Item item, PlayerItemUpdateType type, int change, Player only = null)
        {
            var update = new PlayerItemUpdate(new PlayerItem(item), type, change);
            Sessions.Where(s => s.Player != null && s.Player.Install.GuildId == item.OwnerId && (only == null || s.Player == only))
                .ToList().ForEach(s => s.Send(update));
        }

        private GuildHqData GuildHqData(string guildId)
        {
            if (!State.GuildHqs.TryGetValue(guildId, out GuildHqData hq))
            {
                hq = State.GuildHqs[guildId] = new GuildHqData();
            }

            return hq;
        }

        /// <summary>
        /// The player's data as GetPlayerData answers it: the player's items beside those of the
        /// player's guild.
        /// </summary>
        private PlayerData WithGuildItems(Player player)
        {
            var data = (PlayerData)Serializer.DeepClone(player.Data);
            data.Items.AddRange(State.GuildItems.TryGetValue(player.Install.GuildId ?? string.Empty, out var items) ? items : Enumerable.Empty<Item>());
            return data;
        }
    }
}
