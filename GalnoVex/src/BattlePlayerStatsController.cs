/*
 * Keeps a running points total per player in a static dictionary keyed by player id. The
 * dictionary is shared by all instances and lasts until ClearPlayerStats empties it.
 * AddPlayerPoints creates an entry the first time a player scores, filling in the nickname and
 * portrait sprite from the current game. GetBattlePlayerStats returns a list of the entries.
 */
using System.Collections.Generic;
using UnityEngine;
using MeldaRa;
using MeldaRa.ClientModels;
using System.Linq;

namespace GalnoVex
{
    public class BattlePlayerStatsController : MonoBehaviour
    {
        private static Dictionary<int, BattlePlayerStats> PlayerStats = new Dictionary<int, BattlePlayerStats>();

        public static void ClearPlayerStats()
        {
            PlayerStats.Clear();
        }

        public static void AddPlayerPoints(int playerId, float points)
        {
            ClientTeam team = ClientContext.Default().ClientGame.GetPlayerTeam();
            // Only players on the local player's team are recorded; points for any other id are
            // dropped silently.
            if (team.Players.Exists(x => x.Id == playerId))
            {
                if (!PlayerStats.ContainsKey(playerId))
                {
                    PlayerStats.Add(playerId, new BattlePlayerStats());
                    ClientPlayer player = ClientContext.Default().ClientGame.GetPlayerById(playerId);
                    PlayerStats[playerId].GameEntityId = player.Id;
                    PlayerStats[playerId].Nickname = player.Nickname;
                    PlayerStats[playerId].AvatarSprite = DynamicUI.Instance.GetCharacterSpriteByPortraitId(player.PortraitId, ImageVariant.L);
                }

                PlayerStats[playerId].AddPoints(points);
            }
        }

        public static List<BattlePlayerStats> GetBattlePlayerStats()
        {
            // ToList builds a new list, so callers can sort or change it without touching the
            // dictionary.
            return PlayerStats.Values.ToList<BattlePlayerStats>();
        }
    }
}
