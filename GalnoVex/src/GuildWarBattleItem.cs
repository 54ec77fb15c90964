/*
 * Draws one battle row and records its GameId, which the controller uses to match rows across
 * refreshes. A GameMeta from the game search sends scheduled games to the opponent-name view.
 * Other guild games show the forming text until they start. A ClientGameLobby row always shows
 * forming. In both overloads the bonus marker is shown only for the GuildScheduled subtype.
 */
using System.Linq;
using MeldaRa;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
    public class GuildWarBattleItem : MonoBehaviour
    {
        [SerializeField] private GuildWarBattleTeam battleTeam;
        [SerializeField] private Text opponentTeamText;
        [SerializeField] private Text opponentTeamRankText;
        [SerializeField] private Text formingText;
        [SerializeField] private GameObject twoTimesBonus;

        public long GameId { get; private set; }

        
        public void Setup(GameMeta gameMeta)
        {
            GameId = gameMeta.GameId;
            if (gameMeta.GameSubType == GameSubType.GuildScheduled)
            {
                HandleGuildScheduled(gameMeta);
            }
            else
            {
                HandleGuild(gameMeta);
            }

            // Set after the subtype handlers, so the marker follows the subtype alone.
            twoTimesBonus.SetActive(gameMeta.GameSubType == GameSubType.GuildScheduled);
        }

        public void Setup(ClientGameLobby lobby)
        {
            GameId = lobby.GameId;
            battleTeam.SetupLobbyMatch(lobby);
            formingText.gameObject.SetActive(true);
            opponentTeamText.gameObject.SetActive(false);
            twoTimesBonus.SetActive(lobby.GameSubType == GameSubType.GuildScheduled);
        }

        private void HandleGuild(GameMeta gameMeta)
        {
            battleTeam.Setup(gameMeta);
            // A StartedAt of 0 is treated as not started: the forming text shows and the opponent
            // name is hidden.
            if (gameMeta.StartedAt == 0)
            {
                formingText.gameObject.SetActive(true);
                opponentTeamText.gameObject.SetActive(false);
            }
            else
            {
                // The opponent is the first team whose name differs from the player's guild. If
                // there is none, the name text is set to empty.
                var team = gameMeta.TeamsMeta.Teams.FirstOrDefault(t => t.Name != ClientContext.Default().GuildManager.GetPlayerGuild().Name);
                if (team == null)
                {
                    Debug.Log("GameSubType" + gameMeta.GameSubType);
                }
                formingText.gameObject.SetActive(false);
                opponentTeamText.gameObject.SetActive(true);
                opponentTeamText.text = string.Format("{0}" ,team != null ? team.Name : string.Empty);
                opponentTeamRankText.gameObject.SetActive(false);
            }
        }

        private void HandleGuildScheduled(GameMeta gameMeta)
        {
            battleTeam.Setup(gameMeta);
            formingText.gameObject.SetActive(false);
            opponentTeamText.gameObject.SetActive(true);
            var team = gameMeta.TeamsMeta.Teams.FirstOrDefault(t => t.Name != ClientContext.Default().GuildManager.GetPlayerGuild().Name);
            opponentTeamText.text = string.Format("{0}" ,team != null ? team.Name : string.Empty);
            opponentTeamRankText.gameObject.SetActive(false);
        }
    }
}
