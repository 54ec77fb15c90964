// Stands in for the game's server: the search for battles to join (the group finder's, the
// lobbies'), over the running battles of Server.Battle.cs.
using System.Collections.Generic;
using System.Linq;
using MeldaRa;
using MeldaRa.Quests;

namespace GameServer
{
    public partial class Server
    {
        /// <summary>
        /// The battles another player may still join (not started yet, or running and open to the
        /// player who searches) of the search's game type and, when it names any, of its
        /// encounters; each team with its players and its limit, one a team in PvP and, in PvE, a
        /// player and the party of three the battle preparation takes.
        /// </summary>
        private List<GameMeta> SearchGames(GameSearchSpec spec, Player player)
        {
            return Battles.Values
                .Where(b => (!b.Started || OpenTo(b, player)) && b.Game.GameType == spec.GameType && (spec.Encounters.Count == 0 || spec.Encounters.Contains(b.Game.Name)))
                .Select(b => new GameMeta
                {
                    GameId = b.Game.Id,
                    GameType = b.Game.GameType,
                    GameSubType = b.Game.GameSubType,
                    GameName = b.Game.Name,
                    ChatChannelName = b.Game.ChatChannelName,
                    CreatorId = b.Game.Teams.SelectMany(t => t.Players).Select(p => State.PlayersByShortId[p.ShortId].Install.Id).FirstOrDefault(),
                    TeamsMeta = new TeamsMeta
                    {
                        Teams = b.Game.Teams.Select(t => new TeamMeta
                        {
                            Name = t.Name,
                            Players = t.Players.Select(p => State.PlayersByShortId[p.ShortId].Install).ToList(),
                            PlayerLimit = b.Game.GameType == GameType.Pvp ? 1 : PartySize + 1
                        }).ToList()
                    }
                })
                .ToList();
        }

        /// <summary>
        /// A running PvE battle stays open to a player whose quests have opened the zone of its
        /// encounter (a battle of that zone it qualifies for) until its team is a player and a
        /// party of three.
        /// </summary>
        private static bool OpenTo(Battle battle, Player player)
        {
            return battle.Game.GameType == GameType.Pve && battle.Game.Teams[0].Players.Count <= PartySize
                && player.Data.PlayerQuests?.GetQualifiedFor(QuestCategory.Battle).Any(q => QuestTree.EncounterNameToZoneId(q.Name) == QuestTree.EncounterNameToZoneId(battle.Game.Name)) == true;
        }
    }
}
