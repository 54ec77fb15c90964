/*
 * Drives the guild war lobby screens through a booted client harness, with extra raw players
 * sending lobby requests straight to the server. Each test builds a screen's components by hand
 * with WarRoom or Party. It then polls with RunUntil until the UI reflects what the server sent,
 * reading the slots through Members. Party must only be called once a GuildNewParty load has
 * begun, because it waits for that scene to become active before building into it. Every test ends
 * by checking that the harness log is empty, so any error logged along the way fails the test.
 */
using System.Linq;
using MeldaRa;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static GalnoVex.Tests.SceneObjects;

namespace GalnoVex.Tests
{
    /// <summary>
    /// PvP lobbies (parties) on the guild war screens: made with New Party, found in the war room's
    /// list and joined from a slot, started by their owner into a PvP battle of their members.
    /// </summary>
    public class LobbyTests
    {
        /// <summary>
        /// The client joins by clicking a slot in a lobby another player made. The owner then asks
        /// for the match, and both players land in one PvP game.
        /// </summary>
        [Fact]
        public void APartyFoundInTheWarRoomIsJoinedFromAnEmptySlotAndItsOwnerStartsItIntoAPvpBattle()
        {
            using var harness = ClientHarness.Boot();
            RawPlayer owner = harness.AddRawPlayer();
            owner.Send(new LobbyRequest { LobbyRequestType = LobbyRequestType.CreateLobby, GameType = GameType.Pvp, GameSubType = GameSubType.KIM_GUILD_WAR });
            // Receive waits for the server's reply, so the lobby already exists when the war room
            // first lists it.
            ClientGameLobby lobby = owner.Receive(BmMessageType.LobbyResponse).LobbyResponse.CurrentLobby;
            GuildWarActiveController war = WarRoom(harness);
            LobbyMember[] slots = null;
            // The row's three slots show only after the war room refreshes, and the owner fills
            // the first of them.
            Assert.True(harness.RunUntil(() => (slots = war.GetComponentsInChildren<LobbyMember>()).Length == 3));
            Assert.Equal(owner.Install.Nickname, Get<Text>(slots[0], "nicknameText").text);
            // With one of three slots taken, the row shows its forming text.
            Assert.True(Get<Text>(war.GetComponentInChildren<GuildWarBattleItem>(), "formingText").gameObject.activeSelf);

            // Clicking the second slot's avatar joins that lobby and loads the party scene, which
            // Party waits for.
            Get<Button>(slots[1], "avatarImage").OnPointerClick(null);
            LobbyController party = Party(harness);
            // The client takes the slot it clicked; null is the third slot, still empty.
            Assert.True(harness.RunUntil(() => Members(party).SequenceEqual(new[] { owner.Install.Nickname, GameInstalls.Current.Nickname, null })));
            // The client is a guest here, so it gets no start button but may leave.
            Assert.False(Get<Button>(party, "StartQueueButton").gameObject.activeSelf);
            Assert.True(Get<Button>(party, "LeaveButton").interactable);

            // Only the owner asks for the match. The reply carries the id of the game made for it,
            // and the client is sent on to the Battle scene.
            owner.Send(new LobbyRequest { LobbyRequestType = LobbyRequestType.RequestMatch });
            long gameId = owner.Receive(BmMessageType.LobbyResponse).LobbyResponse.GameId;
            Assert.True(harness.RunUntil(() => SceneManager.GetActiveScene().name == SceneName.Battle.ToString()));
            // As the Battle scene's GameController joins the game chosen, and the owner its own.
            harness.Context.GameManager.onGameJoinResponse += response => { };
            // JoinGame joins whatever game the server picked for the client; the test then waits
            // until both sides are in it.
            harness.Context.GameManager.JoinGame();
            owner.Send(new JoinGameRequest { GameId = gameId, JoinGameStage = JoinGameStage.Join });
            Assert.True(harness.RunUntil(() => harness.Context.ClientGame?.Teams.Count == 2));
            Assert.Equal((gameId, GameType.Pvp), (harness.Context.ClientGame.Id, harness.Context.ClientGame.GameType));
            // The two party members face each other: the opponent team holds only the owner.
            Assert.Equal(owner.Install.ShortId, harness.Context.ClientGame.GetOpponentTeam().Players.Single().ShortId);
            // The guild battle deck falls to the client's only deck.
            Assert.Equal(harness.Context.CardManager.DeckDatas.Single().Id, harness.Context.CardManager.CurrentGuildBattleDeckId);
            Assert.Empty(harness.Log);
        }

        /// <summary>
        /// Here the client is the host. It makes the party, a raw player finds it through the lobby
        /// list and joins, and the client's start button begins the game.
        /// </summary>
        [Fact]
        public void ANewPartyIsMadeByItsHostFoundAndJoinedByAnotherPlayerAndStartedFromTheHostsStartButton()
        {
            using var harness = ClientHarness.Boot();
            GuildWarActiveController war = WarRoom(harness);
            // New Party makes the client a lobby's owner and loads the party scene.
            Get<Button>(war, "NewPartyButton").OnPointerClick(null);
            LobbyController party = Party(harness);
            // Only the host's slot is filled.
            Assert.True(harness.RunUntil(() => Members(party).SequenceEqual(new[] { GameInstalls.Current.Nickname, null, null })));

            RawPlayer guest = harness.AddRawPlayer();
            guest.Send(new LobbyRequest { LobbyRequestType = LobbyRequestType.GetLobbies, GameType = GameType.Pvp });
            // Single: the client's party is the only PvP lobby on the server.
            ClientGameLobby found = guest.Receive(BmMessageType.LobbyResponse).LobbyResponse.Lobbies.Single();
            Assert.Equal(GameInstalls.Current.ShortId, found.Owner.ShortId);
            // The guest joins by the listed id, and the client's screen then shows it in the
            // second slot.
            guest.Send(new LobbyRequest { LobbyRequestType = LobbyRequestType.JoinLobby, LobbyId = found.Id });
            Assert.Equal(LobbyResult.Success, guest.Receive(BmMessageType.LobbyResponse).LobbyResponse.LobbyResult);
            Assert.True(harness.RunUntil(() => Members(party).SequenceEqual(new[] { GameInstalls.Current.Nickname, guest.Install.Nickname, null })));

            Button start = Get<Button>(party, "StartQueueButton");
            // As host, the client sees the start button.
            Assert.True(start.gameObject.activeSelf);
            start.OnPointerClick(null);
            // The guest learns the game is ready; its GameId is the one the client must reach.
            LobbyResponse ready = guest.Receive(BmMessageType.LobbyResponse).LobbyResponse;
            Assert.Equal(LobbyResult.REQUEST_GAME_READY, ready.LobbyResult);
            Assert.True(harness.RunUntil(() => SceneManager.GetActiveScene().name == SceneName.Battle.ToString()));
            JoinGameResponse joined = null;
            // The handler is attached before JoinGame so the response cannot be missed.
            harness.Context.GameManager.onGameJoinResponse += response => joined = response;
            harness.Context.GameManager.JoinGame();
            Assert.True(harness.RunUntil(() => joined != null));
            // Both players reach the same game.
            Assert.Equal((ready.GameId, GameFlowStatus.Success), (joined.GameId, joined.Status));
            Assert.Empty(harness.Log);
        }

        /// <summary>
        /// Three raw players fill a lobby, and the client, sent to it as a fourth, ends up back in
        /// the guild hub. Once a slot is free it joins, and it becomes host after the others leave
        /// in order.
        /// </summary>
        [Fact]
        public void AFullPartyTurnsAwayAFourthPlayerAndAPartyItsOwnerLeavesPassesToTheNextMember()
        {
            using var harness = ClientHarness.Boot();
            RawPlayer owner = harness.AddRawPlayer(), second = harness.AddRawPlayer(), third = harness.AddRawPlayer();
            owner.Send(new LobbyRequest { LobbyRequestType = LobbyRequestType.CreateLobby, GameType = GameType.Pvp });
            string lobbyId = owner.Receive(BmMessageType.LobbyResponse).LobbyResponse.CurrentLobby.Id;
            // The second and third players join, which with the owner fills all three slots.
            foreach (RawPlayer member in new[] { second, third })
            {
                member.Send(new LobbyRequest { LobbyRequestType = LobbyRequestType.JoinLobby, LobbyId = lobbyId });
                member.Receive(BmMessageType.LobbyResponse);
            }

            // As a slot of the lobby's row in the war room sends the player.
            LobbyController.SetIsHost(false);
            LobbyController.SetCurrentLobbyId(lobbyId);
            // The scene is loaded additively and Party waits for it to become active. The full
            // lobby then sends the client back to GuildHub.
            SceneLoader.Instance.LoadScene(SceneName.GuildNewParty, LoadSceneMode.Additive);
            Party(harness);
            Assert.True(harness.RunUntil(() => SceneManager.GetActiveScene().name == SceneName.GuildHub.ToString()));

            // With the third player gone a slot is free, so the same load now lets the client in.
            third.Send(new LobbyRequest { LobbyRequestType = LobbyRequestType.LeaveLobby });
            third.Receive(BmMessageType.LobbyResponse);
            SceneLoader.Instance.LoadScene(SceneName.GuildNewParty, LoadSceneMode.Additive);
            LobbyController party = Party(harness);
            // The client fills the freed third slot, behind the owner and the second player.
            Assert.True(harness.RunUntil(() => Members(party).SequenceEqual(new[] { owner.Install.Nickname, second.Install.Nickname, GameInstalls.Current.Nickname })));
            Assert.False(Get<Button>(party, "StartQueueButton").gameObject.activeSelf);
            // When the owner leaves, the second player moves to the first slot and takes over as
            // owner, so the client still has no start button.
            owner.Send(new LobbyRequest { LobbyRequestType = LobbyRequestType.LeaveLobby });
            owner.Receive(BmMessageType.LobbyResponse);
            Assert.True(harness.RunUntil(() => Members(party).SequenceEqual(new[] { second.Install.Nickname, GameInstalls.Current.Nickname, null })));
            Assert.False(Get<Button>(party, "StartQueueButton").gameObject.activeSelf);

            // With the second player gone the client is the only member and so the owner, and its
            // start button shows.
            second.Send(new LobbyRequest { LobbyRequestType = LobbyRequestType.LeaveLobby });
            second.Receive(BmMessageType.LobbyResponse);
            Assert.True(harness.RunUntil(() => Get<Button>(party, "StartQueueButton").gameObject.activeSelf));
            // A plain Assert.Equal is enough, because the slots are read after the button has
            // already shown.
            Assert.Equal(new[] { GameInstalls.Current.Nickname, null, null }, Members(party));
            Assert.Empty(harness.Log);
        }

        /// <summary>
        /// The guild war screen (GuildWarActive scene) with its battle rows, the slots of their
        /// members, its rivals, representatives and tickets.
        /// </summary>
        private static GuildWarActiveController WarRoom(ClientHarness harness)
        {
            // RefreshBattlesInterval is set to 2 so that the lobby rows refresh while the test
            // polls.
            var war = Wire(Set(Make<GuildWarActiveController>("GuildWarActive"), "RefreshBattlesInterval", 2f), levels: 4, editor: true);
            Guild(war);
            // The screen is activated only after Guild has given it its templates, so whatever
            // runs as it is enabled finds them in place.
            war.gameObject.SetActive(true);
            return war;
        }

        /// <summary>
        /// The party screen as its scene (GuildNewParty) holds it, once that scene is loaded.
        /// </summary>
        private static LobbyController Party(ClientHarness harness)
        {
            // New GameObjects go into the active scene, so the party is built only once
            // GuildNewParty is active.
            Assert.True(harness.RunUntil(() => SceneManager.GetActiveScene().name == SceneName.GuildNewParty.ToString()));
            var party = Make<LobbyController>("Party");
            // The deck selection is made as a child of the party and set before Wire runs.
            Set(party, "DeckSelectionController", Make<DeckSelectionController>("DeckSelection", party));
            Wire(party, levels: 4, editor: true);
            // This gives the member prefab's NotReady button the Text child it reads.
            Child<Text>(Get<Button>(Get<GuildPartyMemberDisplay>(party, "GuildPartyMemberItemPrefab"), "NotReadyButton"), "Text");
            Guild(party);
            party.gameObject.SetActive(true);
            return party;
        }

        /// <summary>
        /// The templates of the guild parts a guild war screen shows: its tickets and representatives.
        /// </summary>
        private static void Guild(Component screen)
        {
            Get<GameObject>(Get<GuildBattleTicketController>(screen, "BattleTicketController"), "BattleTicketItemPrefab").AddComponent<Image>();
            var representative = Get<GameObject>(Get<GuildRepresentativesController>(screen, "RepresentativesController"), "RepresentativeItemPrefab").transform;
            Child<Text>(representative, "NicknameText");
            Child<Image>(Child<RectTransform>(representative, "AvatarMask"), "AvatarImage");
        }

        /// <summary>
        /// The party's slots, host first: each member's nickname, null for a slot waiting for one.
        /// </summary>
        private static string[] Members(LobbyController party)
        {
            // A slot counts as filled when its ActiveObject is active; the order is that of the
            // party's children.
            return party.GetComponentsInChildren<GuildPartyMemberDisplay>().Select(slot => Get<GameObject>(slot, "ActiveObject").activeSelf ? Get<Text>(slot, "NicknameText").text : null).ToArray();
        }
    }
}
