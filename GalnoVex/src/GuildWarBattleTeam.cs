/*
 * Builds the member rows under one battle entry by cloning a member prefab next to itself, one
 * clone per slot. Guild-scheduled games are filled from the local guild's team AI slots, and each
 * slot shows either its seated player or its AI. Other games and forming lobbies list their
 * players, then pad with empty placeholders. LobbyMembers tracks every clone made since the last
 * clear, and each build path clears it first.
 */
using System.Collections.Generic;
using System.Linq;
using MeldaRa;
using UnityEngine;

namespace GalnoVex
{
    /// <summary>
    /// Member list for one battle row. Every Setup destroys the previous member objects before
    /// building new ones, so repeated refreshes do not pile up entries.
    /// </summary>
    public class GuildWarBattleTeam : MonoBehaviour
    {
        [SerializeField] private LobbyMember GuildWarBattleTeamMemberPrefab;

        private List<LobbyMember> LobbyMembers = new List<LobbyMember>();

        /// <summary>
        /// GuildScheduled games take the slot-based build. Every other subtype takes the
        /// player-list build.
        /// </summary>
        public void Setup(GameMeta gameMeta)
        {
            if (gameMeta.GameSubType == GameSubType.GuildScheduled)
            {
                SetupScheduledMatch(gameMeta);
            }
            else
            {
                SetupOtherMatch(gameMeta);
            }

        }

        /// <summary>
        /// The list is emptied right away, even though Unity removes destroyed objects only at the
        /// end of the frame. This way, rows built next are tracked apart from the old ones.
        /// </summary>
        private void ClearLobbyMembers()
        {
            foreach (var member in LobbyMembers)
            {
                Destroy(member.gameObject);
            }

            LobbyMembers.Clear();
        }

        private void SetupScheduledMatch(GameMeta gameMeta)
        {
            ClearLobbyMembers();
            // The row shows only the local player's own guild team, looked up by the guild's name.
            var team = gameMeta.TeamsMeta.GetTeamByName(ClientContext.Default().GuildManager.GetPlayerGuild().Name);
            // Whether the local player already holds one of the team's slots; it is passed to each
            // AI slot's setup.
            var playerInBattle = team.AiSlots.Any(slot => slot.HasPlayer() && slot.Player.ShortId == GameInstalls.Current.ShortId);
            foreach (var teamAiSlot in team.AiSlots)
            {
                var member = Instantiate(GuildWarBattleTeamMemberPrefab, GuildWarBattleTeamMemberPrefab.transform.parent);
                member.gameObject.SetActive(true);
                member.transform.localScale = Vector3.one;
                // An empty slot shows its AI player. The AI setup also gets the playerInBattle
                // flag worked out above.
                if (!teamAiSlot.HasPlayer())
                {
                    member.SetupAi(teamAiSlot.AiPlayer, playerInBattle);
                }
                else
                {
                    member.SetupPlayer(teamAiSlot.Player);
                }
                // Every row built from a search result also gets the whole GameMeta, whether it
                // holds a player or an AI.
                member.SetGameMeta(gameMeta);
                LobbyMembers.Add(member);
            }
        }

        private void SetupOtherMatch(GameMeta gameMeta)
        {
            ClearLobbyMembers();
            // Counts the real players so the padding loop below starts after them; for example,
            // two players leave one placeholder.
            int playerCounter = 0;
            var team = gameMeta.TeamsMeta.GetTeamByName(ClientContext.Default().GuildManager.GetPlayerGuild().Name);
            foreach (var player in team.Players)
            {
                var member = Instantiate(GuildWarBattleTeamMemberPrefab, GuildWarBattleTeamMemberPrefab.transform.parent);
                member.gameObject.SetActive(true);
                member.transform.localScale = Vector3.one;
                member.SetupPlayer(player);
                member.SetGameMeta(gameMeta);
                LobbyMembers.Add(member);
                playerCounter++;
            }
            
            // Pads player-created games to three slots with empty placeholders. If there are three
            // or more players, none are added.
            for (int i = playerCounter; i < 3; i++)
            {
                var member = Instantiate(GuildWarBattleTeamMemberPrefab, GuildWarBattleTeamMemberPrefab.transform.parent);
                member.gameObject.SetActive(true);
                member.transform.localScale = Vector3.one;
                member.SetupEmptySlot();
                member.SetGameMeta(gameMeta);
                LobbyMembers.Add(member);
            }
        }

        public void SetupLobbyMatch(ClientGameLobby lobby)
        {
            ClearLobbyMembers();
            int playerCounter = 0;
            // Each lobby member is mapped to its GameInstall, and that is what the row shows.
            foreach (var player in lobby.Members.Select(m => m.GameInstall).ToList())
            {
                var member = Instantiate(GuildWarBattleTeamMemberPrefab, GuildWarBattleTeamMemberPrefab.transform.parent);
                member.gameObject.SetActive(true);
                member.transform.localScale = Vector3.one;
                member.SetupPlayer(player);
                // Rows built from a lobby get the lobby itself, not a GameMeta. This holds for
                // both player rows and placeholders.
                member.SetClientGameLobby(lobby);
                LobbyMembers.Add(member);
                playerCounter++;
            }

            // Adds placeholders for positions playerCounter+1 through 3, so a lobby with one
            // member gets two, and a full lobby gets none.
            for (int i = 1; i < 4; i++)
            {
                // Positions already taken by a real player are skipped. A lobby with three or more
                // members therefore adds no placeholders.
                if (playerCounter >= i)
                {
                    continue;
                }
                var member = Instantiate(GuildWarBattleTeamMemberPrefab, GuildWarBattleTeamMemberPrefab.transform.parent);
                member.gameObject.SetActive(true);
                member.transform.localScale = Vector3.one;
                member.SetupEmptySlot();
                member.SetClientGameLobby(lobby);
                LobbyMembers.Add(member);
            }
        }
    }
}
