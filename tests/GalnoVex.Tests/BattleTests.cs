/*
 * Tests the battle client. The integration tests boot a harness, join the story battle and record
 * server and turn events into locals. They send requests and wait with RunUntil until the recorded
 * counts or states show that the server's answer has been handled. Scene tests load a scene, then
 * build its objects by hand with the helpers at the end. Those helpers create the objects
 * inactive, set their private serialized fields by name, and then wake them together. Other tests
 * check TurnStateHandler, BoardActivityQueue and the tile converters directly on fresh objects,
 * without a server. Swap chooses neighbour swaps by trying each on a copy of the board's colours.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MeldaRa;
using MeldaRa.ClientModels;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using Xunit;
using static GalnoVex.Tests.SceneObjects;

namespace GalnoVex.Tests
{
    /// <summary>
    /// Every harness test asserts at its end that the harness log is empty, so any error logged
    /// along the way fails the test.
    /// </summary>
    public class BattleTests
    {
        /// <summary>
        /// The story battle every PvE test joins; the group finder test first completes the
        /// objective "B1-C1-Z1-1" so that this battle's zone is open.
        /// </summary>
        private const string StoryBattle = "B1-C1-Z1-2";

        [Fact]
        public void JoiningAStoryBattleRaisesTheJoinAndBoardsCreatedAndFillsTheClientGame()
        {
            using var harness = ClientHarness.Boot();
            var context = harness.Context;
            // These locals stay null until their events fire, so the later assertions also prove
            // that each event was raised during the join.
            JoinGameResponse joined = null;
            List<ClientBoard> boards = null;
            GameState? joinState = null;
            ChainBonusUpdate chainBonus = null;
            context.GameManager.onGameJoinResponse += response => joined = response;
            context.ServerGameEvents.OnChainBonusUpdate += update => chainBonus = update;
            context.ServerGameEvents.onBoardsCreated += created => boards = created;
            context.ServerGameEvents.onJoin += (startTime, state) => joinState = state;

            JoinStoryBattle(harness);

            Assert.Equal(GameFlowStatus.Success, joined.Status);
            Assert.Equal(GameState.Started, joinState);
            ClientGame game = context.ClientGame;
            Assert.Equal(joined.GameId, game.Id);
            Assert.Equal(StoryBattle, game.Name);
            Assert.True(context.GameManager.IsGamePlaying);
            Assert.Equal(GameInstalls.Current.ShortId, game.GetMainPlayer().ShortId);
            // The boards event and the client game hold the same board ids in the same order.
            Assert.Equal(boards.Select(b => b.Id), game.ClientBoards.Select(b => b.Id));
            // 64 distinct coordinates on the main board means an 8 by 8 grid with no two tiles on
            // one cell.
            Assert.Equal(64, game.GetMainPlayerBoard().Tiles.Select(t => (t.coords.x, t.coords.y)).Distinct().Count());
            Assert.Equal("Auditor", game.GetMainPlayerBoardMonster().name);
            // The monster's board must be one of the game's boards.
            Assert.Contains(game.ClientBoards, b => b.Id == game.GetMainPlayerBoardMonster().BoardId);
            Assert.Equal(PlayerTurnState.SwapWindow, game.GetMainPlayer().PlayerTurnState);
            Assert.NotNull(context.GameManager.SwapToken);
            Assert.NotEmpty(context.GameManager.BattleDeckData.GetExecutiveCards());
            Assert.Equal(ChainBonusStage.Matching, chainBonus.ChainBonusStage);
            Assert.Empty(harness.Log);
        }

        [Fact]
        public void AnExecutiveCardPlayedHitsTheMonsterUntilItsUsesRunOut()
        {
            using var harness = ClientHarness.Boot();
            var context = harness.Context;
            JoinStoryBattle(harness);
            var played = new List<ClientCard>();
            int refused = 0;
            context.ServerGameEvents.onExecutiveCardPlayed += (playerId, card) => played.Add(card);
            context.ServerGameEvents.onExecutiveCardError += () => refused++;
            // The first executive card of the battle deck is played every time, so all the uses
            // count against the same card.
            ClientCard executive = context.GameManager.BattleDeckData.GetExecutiveCards().First();
            ClientMonster monster = context.ClientGame.GetMainPlayerBoardMonster();

            // One play more than the allowed uses; waiting until played plus refused equals the
            // loop count makes each answer arrive before the next request, so only the last play
            // is refused. With PveExecUses of 3, four plays give three played cards and one
            // refusal.
            for (int use = 1; use <= Defaults.PveExecUses + 1; use++)
            {
                context.ServerGameApi.PlayExecutiveCard(executive);
                Assert.True(harness.RunUntil(() => played.Count + refused == use));
            }

            Assert.Equal(Defaults.PveExecUses, played.Count);
            Assert.All(played, card => Assert.Equal(executive.Id, card.Id));
            Assert.Equal(1, refused);
            Assert.Equal(Defaults.PveExecUses, context.GameManager.BattleDeckData.ExecutiveUsedCount());
            // Each played use takes the ability's attack value for its own colour off the monster:
            // with a base health of 1000, an attack of 50 and three uses, 850 remains.
            Assert.Equal(monster.BaseHealth - Defaults.PveExecUses * executive.GetAbility().GetAttackValue(executive.GetAbility().bmType), monster.Health);
            Assert.Empty(harness.Log);
        }

        [Fact]
        public void ASwapComesBackAsTileUpdatesAndTheTurnsLastMoveStartsANewTurn()
        {
            using var harness = ClientHarness.Boot();
            var context = harness.Context;
            JoinStoryBattle(harness);
            var tileUpdates = new List<TileUpdates>();
            int swaps = 0, windows = 0;
            ClientPlayer started = null;
            context.ServerGameEvents.onTileUpdates += updates => tileUpdates.Add(updates);
            context.ServerGameEvents.onTileSwap += () => swaps++;
            context.TurnStateHandler.OnStartSwapWindow += () => windows++;
            context.TurnStateHandler.OnStartTurn += player => started = player;
            ClientBoard board = context.ClientGame.GetMainPlayerBoard();

            // A swap that makes no run only moves the two tiles, so the answer is a single batch
            // of moves and no removals.
            ClientTileSwap swap = Swap(board, makesRun: false);
            Assert.True(context.ServerGameApi.RequestSwap(swap));
            // The first swap window opening after the request shows that the swap's answer has
            // been handled.
            Assert.True(harness.RunUntil(() => windows == 1));

            TileUpdates moved = tileUpdates.Single();
            Assert.Equal(TileUpdate.Type.MoveTile, moved.Type);
            // The move batch lists the dragged tile first, then the tile it swapped with.
            Assert.Equal(new[] { swap.FromId, swap.ToId }, moved.Updates.Select(u => u.TileId));
            // The client board has exchanged the two tiles' positions.
            Assert.Equal(swap.ToPosition, board.GetById(swap.FromId).coords);
            Assert.Equal(swap.FromPosition, board.GetById(swap.ToId).coords);
            Assert.Equal(1, swaps);
            // The first swap does not start a new turn; it is the second swap, the turn's last
            // move, that does.
            Assert.Null(started);
            // The pending swap is cleared once its answer has come back.
            Assert.Null(context.GameManager.PendingSwap);

            Assert.True(context.ServerGameApi.RequestSwap(Swap(board, makesRun: false)));
            // The second swap ends turn 1, so the wait is for the new turn's start together with
            // its swap window, the second one counted.
            Assert.True(harness.RunUntil(() => started != null && windows == 2));
            Assert.True(context.ClientGame.IsMainPlayer(started));
            Assert.Equal(2, context.TurnStateHandler.CurrentTurnUpdate.Turn);
            Assert.Equal(PlayerTurnState.SwapWindow, started.PlayerTurnState);
            Assert.Empty(harness.Log);
        }

        [Fact]
        public void BeatingTheLastMonsterEndsTheGameWithTheLootOnTheVictoryScreen()
        {
            using var harness = ClientHarness.Boot();
            var context = harness.Context;
            JoinStoryBattle(harness);
            // The experience before the battle is kept so the end response can be checked for
            // exactly 100 more.
            double experience = GameInstalls.Current.Experience;
            GameEndResponse end = null;
            int windows = 0;
            var removed = new List<int>();
            context.ServerGameEvents.onGameEnd += response => end = response;
            context.TurnStateHandler.OnStartSwapWindow += () => windows++;
            // Collects the id of every tile that any update removes, so the loop can check that
            // none of them is still on the board.
            context.ServerGameEvents.onTileUpdates += updates => removed.AddRange(updates.Updates.Where(u => u.action == TileUpdate.Action.Remove).Select(u => u.TileId));
            ClientBoard board = context.ClientGame.GetMainPlayerBoard();

            // At most 40 run-making swaps, stopping as soon as the game-end response has arrived.
            for (int move = 0; end == null && move < 40; move++)
            {
                Assert.True(context.ServerGameApi.RequestSwap(Swap(board, makesRun: true)));
                // Move number m waits for the game's end or for window m + 1: move 0 waits for the
                // first window, move 1 for the second.
                Assert.True(harness.RunUntil(() => end != null || windows > move));
                // The matches' removals, falls and new tiles leave one tile on each cell.
                Assert.Equal(64, board.Tiles.Count);
                Assert.Equal(64, board.Tiles.Select(t => (t.coords.x, t.coords.y)).Where(c => c.x is >= 0 and < 8 && c.y is >= 0 and < 8).Distinct().Count());
                // A removed tile is replaced by a new tile with a new id, never brought back.
                Assert.DoesNotContain(board.Tiles, t => removed.Contains(t.Id));
            }

            Assert.Equal(GameEndStatus.TeamWon, end.GameEndStatus);
            Assert.Equal(0f, context.ClientGame.GetMainPlayerBoardMonster().Health);
            // Single on the container and on its items asserts that the loot is exactly one item,
            // the 100 gold checked below.
            PlayerItem gold = end.ClientLoot.Containers.Single().Items.Single();
            Assert.Equal(ItemType.Gold, gold.Item.ItemType);
            Assert.Equal(100, gold.Item.Quantity);
            Assert.Equal(experience + 100, end.TotalPlayerExperience);
            // The game no longer counts as playing once its end has been received.
            Assert.False(context.GameManager.IsGamePlaying);

            // As the battle's GameController ends it: the screen's data, then the Victory scene.
            VictoryScreenController.SetScreenData(end, context.ClientGame.GetPlayerTeam().Players, context.ClientGame.GameType, context.ClientGame.Name);
            SceneLoader.Instance.LoadScene(SceneName.Victory);
            Assert.True(harness.RunUntil(() => SceneManager.GetActiveScene().name == SceneName.Victory.ToString()));
            // The Victory scene's objects are built by hand: the chat first, then the screen, kept
            // inactive so its fields can be set before it starts.
            BuildChat();
            var screen = Wire(Inactive("VictoryScreen").AddComponent<VictoryScreenController>());
            // A faster count-up lets the gold text reach "100" within the wait.
            Set(screen, "numberIncrementSpeed", 2f);
            LootDisplayElement loot = Get<LootDisplayElement>(screen, "LootDisplayElementPrefab");
            // The loot element prefab is deactivated so that GetComponentsInChildren, which skips
            // inactive objects by default, finds only the element the screen makes for the loot.
            loot.gameObject.SetActive(false);
            screen.gameObject.SetActive(true);

            Text goldText = screen.GetComponentsInChildren<Text>(true).Single(t => t.name == "goldText");
            Assert.True(harness.RunUntil(() => goldText.text == "100"));
            // The victory title is shown and the defeat title hidden, since the team won.
            Assert.True(screen.GetComponentsInChildren<RectTransform>(true).Single(t => t.name == "VictoryTitlePanel").gameObject.activeSelf);
            Assert.False(screen.GetComponentsInChildren<RectTransform>(true).Single(t => t.name == "DefeatTitlePanel").gameObject.activeSelf);
            LootDisplayElement shown = screen.GetComponentsInChildren<LootDisplayElement>().Single();
            Assert.Equal("+100", shown.GetComponentsInChildren<Text>(true).Single(t => t.name == "AmountText").text);
            Assert.Empty(harness.Log);
        }

        [Fact]
        public void TheBattleSceneDrawsTheBoardsAndPlaysTheSwapOnThem()
        {
            using var harness = ClientHarness.Boot();
            var context = harness.Context;
            context.GameManager.SetSelectedGameName(StoryBattle);
            // The PvE load switches to the Battle scene; its objects are built only once that
            // scene is active.
            GameController.LoadPveGame();
            Assert.True(harness.RunUntil(() => SceneManager.GetActiveScene().name == SceneName.Battle.ToString()));
            BuildBattleScene();
            // Reaching the swap window shows that the scene's join has gone through.
            Assert.True(harness.RunUntil(() => context.ClientGame?.GetMainPlayer()?.PlayerTurnState == PlayerTurnState.SwapWindow));
            ClientBoard board = context.ClientGame.GetMainPlayerBoard();
            BoardDisplay display = BoardDisplayController.Instance.GetBoardDisplayById(board.Id);
            Assert.Equal(board.Id, BoardDisplayController.Instance.CurrentBoardId);
            // One board display per board of the game.
            Assert.Equal(context.ClientGame.ClientBoards.Count, Object.FindObjectsOfType<BoardDisplay>().Length);
            AssertDrawn(board, display);
            CanvasGroup loadingScreen = LoadingHelper.Instance.GetComponentsInChildren<CanvasGroup>(true).Single(c => c.name == "LoadingScreen");
            // Waits for the loading screen to fade out and the PvE splash to go before swapping.
            Assert.True(harness.RunUntil(() => loadingScreen.alpha == 0f && Object.FindObjectsOfType<PveSplashController>().Length == 0));

            int windows = 0;
            context.TurnStateHandler.OnStartSwapWindow += () => windows++;
            ClientTileSwap swap = Swap(board, makesRun: false);
            Assert.True(context.ServerGameApi.RequestSwap(swap));
            // The display animates separately from the client board, so the wait also needs the
            // display's activity queue to be empty and the drawn tile to have arrived at its new
            // cell.
            Assert.True(harness.RunUntil(() => windows == 1 && display.TheBoardActivityQueue.Count == 0 && display.GetTileById(swap.FromId).Tile.coords.Equals(swap.ToPosition)));
            AssertDrawn(board, display);
            Assert.Equal(swap.FromPosition, display.GetTileById(swap.ToId).Tile.coords);
            Assert.Empty(harness.Log);
        }

        [Fact]
        public void APvpBattleJoinedByItsIdStartsForBothPlayersWithABoardEach()
        {
            using var harness = ClientHarness.Boot();
            var context = harness.Context;
            var joins = new List<JoinGameResponse>();
            context.GameManager.onGameJoinResponse += joins.Add;
            context.GameManager.SetSelectedGameType(GameType.Pvp);
            context.GameManager.JoinGame();
            Assert.True(harness.RunUntil(() => joins.Count == 1));
            // A second player that sends and receives raw protocol messages, joining the game the
            // main client made.
            RawPlayer other = harness.AddRawPlayer();

            // One past the created id names no game: the answer is GameNotFound and the main
            // client still has no game.
            other.Send(new JoinGameRequest { GameId = joins[0].GameId + 1, JoinGameStage = JoinGameStage.Join });
            Assert.Equal(GameFlowStatus.GameNotFound, other.Receive(BmMessageType.JoinGameResponse).JoinGameResponse.Status);
            Assert.Null(context.ClientGame);
            other.Send(new JoinGameRequest { GameId = joins[0].GameId, JoinGameStage = JoinGameStage.Join });
            Assert.Equal(GameFlowStatus.Success, other.Receive(BmMessageType.JoinGameResponse).JoinGameResponse.Status);
            // With the second player in, the game response holds two teams.
            Assert.Equal(2, other.Receive(BmMessageType.GameResponse).GameResponse.ClientGame.Teams.Count);

            // Only now does the main client get the game and its swap window.
            Assert.True(harness.RunUntil(() => context.ClientGame?.GetMainPlayer()?.PlayerTurnState == PlayerTurnState.SwapWindow));
            ClientGame game = context.ClientGame;
            Assert.Equal(GameType.Pvp, game.GameType);
            Assert.Equal(other.Install.ShortId, game.GetOpponentTeam().Players.Single().ShortId);
            // Each player has a board in phase One.
            Assert.Equal(2, game.GetPvpBoards(PvpTurnPhase.One).Count);
            Assert.Equal(PvpTurnPhase.One, context.TurnStateHandler.PvpTurnPhase);
            Assert.Empty(harness.Log);
        }

        [Fact]
        public void TheGroupFinderListsABattleAnotherPlayerIsPlayingInAnOpenZoneAndJoiningItMakesThemAllies()
        {
            using var harness = ClientHarness.Boot();
            var context = harness.Context;
            RawPlayer host = harness.AddRawPlayer();
            // The host starts the story battle over the raw protocol, so the game exists before
            // the finder is opened.
            host.Send(new JoinGameRequest { GameType = GameType.Pve, GameName = StoryBattle, JoinGameStage = JoinGameStage.Join });
            long id = host.Receive(BmMessageType.JoinGameResponse).JoinGameResponse.GameId;
            // As the zone's story does once read through: its battles open.
            context.QuestManager.CompleteClientConfirmObjective("B1-C1-Z1-1");
            var finder = Build<GroupFinderController>();
            // The item prefab's button is given an Image before Wake starts the finder.
            Get<Button>(Get<GroupFinderItemDisplay>(finder, "GroupFinderItemPrefab"), "Button").gameObject.AddComponent<Image>();
            Wake(finder);
            // The finder's private list of shown battles, read by name; the wait is for exactly
            // one entry.
            var battles = Get<IList>(finder, "Battles");
            Assert.True(harness.RunUntil(() => battles.Count == 1));
            var item = (GroupFinderItemDisplay)battles[0];
            Assert.Equal(id, item.GameMeta.GameId);
            Assert.Equal(host.Install.Nickname, Get<Text>(item, "CreatorNameText").text);
            // One player of the battle's four places.
            Assert.Equal("1/4", Get<Text>(item, "PlayerCountText").text);

            // Joined from the list: the battle scene, whose player displays and ally alert show the ally.
            Press(Get<Button>(item, "Button"));
            Assert.True(harness.RunUntil(() => SceneManager.GetActiveScene().name == SceneName.Battle.ToString()));
            var alert = Build<AllyJoinAlertController>();
            // A five-second show and an alpha of 0 to start with make the alert's appearance
            // visible as its alpha reaching 1 within the wait.
            Set(alert, "ShowDuration", 5f);
            CanvasGroup shown = Get<CanvasGroup>(alert, "CanvasGroup");
            shown.alpha = 0f;
            var displays = Build<PlayerDisplayController>();
            // Each PvE player display is marked with the PvE game type.
            Get<List<PlayerDisplay>>(displays, "PvePlayerDisplays").ForEach(d => Set(d, "GameDisplayType", GameType.Pve));
            // The alert and the displays are woken before the battle scene is built, so they are
            // live when the join's events arrive.
            Wake(alert, displays);
            BuildBattleScene();
            Text message = Get<Text>(alert, "MessageText");
            Assert.True(harness.RunUntil(() => shown.alpha == 1f && message.text == host.Install.Nickname + " has joined to help!"));
            ClientGame game = context.ClientGame;
            Assert.Equal(id, game.Id);
            // The host is first in the team, the current install second.
            Assert.Equal(new[] { host.Install.ShortId, GameInstalls.Current.ShortId }, game.GetPlayerTeam().Players.Select(p => p.ShortId));
            // The two allies each play on their own board.
            Assert.NotEqual(game.GetMainPlayer().BoardId, game.GetPlayerByShortId(host.Install.ShortId).BoardId);
            PlayerDisplay ally = displays.GetPlayerDisplayById(game.GetPlayerByShortId(host.Install.ShortId).Id);
            Assert.Equal(host.Install.Nickname.ToUpper(), Get<Text>(ally, "NicknameText").text);
            // The host is told of the main player's join with that player's id, the Join state and
            // the install's short id.
            PlayerStateChange joined = host.Receive(BmMessageType.PlayerStateChange).PlayerStateChange;
            Assert.Equal((game.GetMainPlayer().Id, PlayerGameState.Join, GameInstalls.Current.ShortId), (joined.PlayerId, joined.PlayerGameState, joined.ShortId));
            Assert.Empty(harness.Log);
        }

        [Fact]
        public void ASwapWindowThatRunsOutEndsTheTurnWithTheMonstersStrikeAndTheNewTurnTakesSwipes()
        {
            using var harness = ClientHarness.Boot();
            var context = harness.Context;
            // A one-second window for the first turn, so that it runs out quickly; after the
            // server has recorded the game, the time is set back to 60 so the next window lasts
            // through the swipe.
            harness.Server.SwapSeconds = 1;
            context.GameManager.SetSelectedGameName(StoryBattle);
            GameController.LoadPveGame();
            Assert.True(harness.RunUntil(() => SceneManager.GetActiveScene().name == SceneName.Battle.ToString()));
            BuildBattleScene();
            // The swipe later in the test is made through pointer input, which UI objects receive
            // through an EventSystem.
            Wake(Make<EventSystem>("EventSystem"));
            // The first window opens as the server takes the join; the next turn's is the usual one.
            GameInstall install = harness.Server.State.Players[GameInstalls.Current.Id].Install;
            // The server's game id is read under a lock on the server's state object.
            Assert.True(harness.RunUntil(() => { lock (harness.Server.State) { return install.CurrentGameId != 0; } }));
            harness.Server.SwapSeconds = 60;
            Assert.True(harness.RunUntil(() => context.ClientGame?.GetMainPlayer()?.PlayerTurnState == PlayerTurnState.SwapWindow));
            ClientPlayer player = context.ClientGame.GetMainPlayer();
            double end = player.TurnStateEnd;
            // Within three decimal places, the window opened at join lasts one second.
            Assert.Equal(1, end - player.TurnStateStart, 3);
            var strikes = new List<DamageResult>();
            int swaps = 0;
            context.ServerGameEvents.onDamageResult += strikes.Add;
            context.ServerGameEvents.onTileSwap += () => swaps++;

            // Turn 2 comes without any swap, so the window must have run out.
            Assert.True(harness.RunUntil(() => context.TurnStateHandler.CurrentTurnUpdate.Turn == 2));
            // The new turn's state starts no earlier than the old window's end.
            Assert.True(player.TurnStateStart >= end);
            // Exactly one damage result came in, and it targets the main player: the monster's
            // strike at the turn's end.
            DamageResult strike = Assert.Single(strikes);
            Assert.Equal((DamageTargetType.Player, player.Id), (strike.targetType, strike.targetId));
            Assert.Equal(PlayerTurnState.SwapWindow, player.PlayerTurnState);

            ClientBoard board = context.ClientGame.GetMainPlayerBoard();
            BoardDisplay display = BoardDisplayController.Instance.GetBoardDisplayById(board.Id);
            ClientTileSwap swap = Swap(board, makesRun: false);
            // The display's activities are finished before the swipe.
            Assert.True(harness.RunUntil(() => display.TheBoardActivityQueue.Count == 0));
            Swipe(display, swap);
            // The swipe took effect when one swap event arrived and the dragged tile sits at the
            // other tile's cell.
            Assert.True(harness.RunUntil(() => swaps == 1 && board.GetById(swap.FromId).coords.Equals(swap.ToPosition)));
            Assert.Empty(harness.Log);
        }

        [Fact]
        public void OneSwapIsInFlightAtATimeAndAStaleTokenOrARefusedLockDropsIt()
        {
            using var harness = ClientHarness.Boot();
            var context = harness.Context;
            JoinStoryBattle(harness);
            var errors = new List<GameResponse.Result>();
            int lockFailures = 0;
            context.ServerGameEvents.onTileSwapError += errors.Add;
            context.ServerGameEvents.onSwapLockFailed += () => lockFailures++;
            ClientBoard board = context.ClientGame.GetMainPlayerBoard();
            // Two horizontal neighbours, the tiles at (0, 0) and (1, 0).
            ClientTileSwap swap = Swap(board, 0, 0, 1, 0);

            // A token the server did not hand out, so the swap below comes back as SwapIdMismatch.
            context.GameManager.SetSwapToken("stale");
            Assert.True(context.ServerGameApi.RequestSwap(swap));
            // While the first swap is in flight, a second request is refused at once with false.
            Assert.False(context.ServerGameApi.RequestSwap(Swap(board, 2, 2, 2, 3)));
            Assert.True(harness.RunUntil(() => errors.Count == 1));
            Assert.Equal(GameResponse.Result.SwapIdMismatch, errors[0]);
            Assert.Null(context.GameManager.PendingSwap);
            // The refused swap leaves the tile where it was.
            Assert.Equal(swap.FromPosition, board.GetById(swap.FromId).coords);

            // The lock held and not used: asking for it again is refused, and the swap is dropped.
            context.ServerGameEvents.onSwapLockSuccess -= context.ServerGameApi.DoSwap;
            int locks = 0;
            context.ServerGameEvents.onSwapLockSuccess += () => locks++;
            Assert.True(context.ServerGameApi.RequestSwap(swap));
            Assert.True(harness.RunUntil(() => locks == 1));
            // A second lock request sent straight through the client while the first lock is held;
            // the server refuses it.
            context.Client.SendGameMessage(new GameRequest(GameRequest.RequestType.Swap));
            Assert.True(harness.RunUntil(() => lockFailures == 1));
            Assert.Null(context.GameManager.PendingSwap);
            // The refusal raises a lock failure, not another swap error.
            Assert.Single(errors);
            Assert.Empty(harness.Log);
        }

        [Fact]
        public void ATurnUpdateIsWrittenBeforeItsEventsAndOnlyAChangedPhaseIsAnnounced()
        {
            // Unit test on a hand-made PvP game with one player, one team and boards 1 and 2; each
            // handler records the player's turn state and the board's phase as they are when it
            // fires, which shows that an update is written before its events.
            var player = new ClientPlayer { Id = 1001 };
            var team = new ClientTeam { Id = 2001, Players = { player } };
            var game = new ClientGame { GameType = GameType.Pvp, Teams = { team }, ClientBoards = { new ClientBoard { Id = 1 }, new ClientBoard { Id = 2 } } };
            var context = new ClientContext();
            context.SetClientGame(game);
            var handler = new TurnStateHandler(context);
            var events = new List<string>();
            handler.OnTurnUpdate += update => events.Add(player.PlayerTurnState + " " + game.GetBoardById(update.BoardId).PvpTurnPhase);
            handler.OnPvpTurnPhaseChange += () => events.Add("phase " + handler.PvpTurnPhase);
            handler.OnStartTurn += p => events.Add("start " + p.Id);
            handler.OnStartSwapWindow += () => events.Add("swap window");
            handler.OnEndTurn += p => events.Add("end " + p.Id);
            handler.OnStartMonsterWindow += () => events.Add("monster window");
            handler.OnEndMonsterActions += () => events.Add("monster done");

            handler.Update(new TurnUpdate { PlayerId = 1001, BoardId = 2, PlayerTurnState = PlayerTurnState.StartOfTurn, TurnStateTrigger = TurnStateTrigger.StartTurn, PvpTurnPhase = PvpTurnPhase.One, KeyTilesMatched = 2 });
            handler.Update(new TurnUpdate { PlayerId = 1001, BoardId = 2, PlayerTurnState = PlayerTurnState.SwapWindow, TurnStateTrigger = TurnStateTrigger.StartSwapWindow, PvpTurnPhase = PvpTurnPhase.One, KeyTilesMatched = 2 });
            handler.Update(new TurnUpdate { PlayerId = 1001, BoardId = 2, PlayerTurnState = PlayerTurnState.EndOfTurn, TurnStateTrigger = TurnStateTrigger.EndTurn, PvpTurnPhase = PvpTurnPhase.Two, KeyTilesMatched = 3 });

            // A phase event comes first and only when the phase changes: None to One on the first
            // update, nothing on the second, One to Two on the third. It is followed by the turn
            // update and then the event of the update's trigger.
            Assert.Equal(new[] { "phase One", "StartOfTurn One", "start 1001", "SwapWindow One", "swap window", "phase Two", "EndOfTurn Two", "end 1001" }, events);
            // In PvP the team takes the last update's key tile count, 3.
            Assert.Equal(3, team.KeyTilesMatched);
            // The handler's assigned boards are the player's board from the updates, board 2.
            Assert.Equal(new[] { 2 }, handler.GetAssignedBoards().Select(b => b.Id));

            game.GameType = GameType.Pve;
            events.Clear();
            handler.Update(new TurnUpdate { PlayerId = 1001, BoardId = 1, BoardMonsterId = 1, PlayerTurnState = PlayerTurnState.MonsterWindow, TurnStateTrigger = TurnStateTrigger.StartMonsterWindow, KeyTilesMatched = 9 });
            handler.Update(new TurnUpdate { PlayerId = 1001, BoardId = 1, BoardMonsterId = 1, PlayerTurnState = PlayerTurnState.MonsterWindow, TurnStateTrigger = TurnStateTrigger.EndMonsterActions });
            // The PvE updates carry no phase, so the phase falls from Two to None and is announced
            // once; the second update brings no phase event.
            Assert.Equal(new[] { "phase None", "MonsterWindow None", "monster window", "MonsterWindow None", "monster done" }, events);
            // In PvE the update's count of 9 is not written, so the team keeps 3.
            Assert.Equal(3, team.KeyTilesMatched);
            // The board's monster id is taken from the update's BoardMonsterId.
            Assert.Equal(1, game.GetBoardById(1).MonsterId);
            Assert.Equal(new[] { 1 }, handler.GetAssignedBoards().Select(b => b.Id));
        }

        [Fact]
        public void BoardActivitiesRunOneAtATimeInTheirOrderAndTheEndIsToldOnce()
        {
            // A fresh engine, so no objects from earlier tests run in these frames.
            Engine.Reset();
            var queue = new GameObject("Board").AddComponent<BoardActivityQueue>();
            var steps = new[] { new Step(), new Step(), new Step() };
            var ends = new List<(int, int)>();
            queue.onCompletedActivities += (entity, board, q) => ends.Add((entity, board));
            queue.GameEntityId = 1001;
            queue.BoardId = 2;
            // A frame with nothing queued reports no completion.
            Engine.RunFrame(0.1f);
            Assert.Empty(ends);

            foreach (Step step in steps)
            {
                queue.AddActivity(step);
            }

            // Two frames after each step is queued or ended let the queue begin the next step;
            // after step i has begun, i + 1 steps have begun and the count shows the ones still
            // waiting (for three steps: 2, then 1, then 0).
            for (int i = 0; i < steps.Length; i++)
            {
                Engine.RunFrame(0.1f);
                Engine.RunFrame(0.1f);
                Assert.Equal(i + 1, steps.Count(s => s.Begun));
                Assert.Equal(steps.Length - i - 1, queue.Count);
                steps[i].End();
            }

            // After the last step ends, two frames give exactly one completion, with the entity
            // and board set above, and the queue's BoardId goes back to 0.
            Engine.RunFrame(0.1f);
            Engine.RunFrame(0.1f);
            Assert.Equal(new[] { (1001, 2) }, ends);
            Assert.Equal(0, queue.BoardId);
        }

        [Fact]
        public void AFlipConvertsTheTilesThatChangeAtItsMidpointAndCallsBackOnceAtItsEnd()
        {
            // A fresh engine with a DynamicUI object, then one red and one blue tile made from a
            // wired tile prefab.
            Engine.Reset();
            new GameObject("DynamicUI").AddComponent<DynamicUI>();
            TileController prefab = Wire(Engine.CreatePrefab("Tile").AddComponent<TileController>());
            var tiles = new[] { BmType.Red, BmType.Blue }.Select((colour, i) =>
            {
                TileController tile = Object.Instantiate(prefab);
                tile.UpdateTileFromBoardCreate(new ClientTile { Id = i, bmType = colour, tileType = TileType.Basic }, true);
                return tile;
            }).ToList();
            var flip = new GameObject("Flip").AddComponent<FlipTileConverter>();
            // With red as the destination, only the blue tile changes; the red tile is never
            // turned.
            flip.DestinationColor = BmType.Red;
            flip.DestinationTileType = TileType.Basic;
            tiles.ForEach(flip.AddTileToConvert);
            int calls = 0;

            flip.BeginConversion(() => calls++);
            // At 0.4 seconds the blue tile is turning but is still blue.
            Engine.RunFrame(0.4f);
            Assert.True(flip.IsConverting);
            Assert.Equal(BmType.Blue, tiles[1].Tile.bmType);
            Assert.NotEqual(Quaternion.identity, tiles[1].transform.rotation);
            Assert.Equal(Quaternion.identity, tiles[0].transform.rotation);
            // At 0.6 seconds, past the flip's midpoint, the tile is red, but the callback has not
            // come yet.
            Engine.RunFrame(0.2f);
            Assert.Equal(BmType.Red, tiles[1].Tile.bmType);
            Assert.Equal(0, calls);
            // After 1.6 seconds in all the flip has ended: one callback, and the tile is turned
            // back to its resting rotation.
            Engine.RunFrame(0.5f);
            Engine.RunFrame(0.5f);
            Assert.Equal(1, calls);
            Assert.False(flip.IsConverting);
            Assert.Equal(Quaternion.identity, tiles[1].transform.rotation);

            // Nothing left that changes: called back at once. A basic converter converts at once.
            flip.Reset();
            flip.AddTileToConvert(tiles[0]);
            flip.BeginConversion(() => calls++);
            Assert.Equal(2, calls);
            var basic = new GameObject("Basic").AddComponent<BasicTileConverter>();
            basic.DestinationColor = BmType.Green;
            basic.DestinationTileType = TileType.Card;
            tiles.ForEach(basic.AddTileToConvert);
            // The basic converter changes both tiles' colour and type with no animation and calls
            // back at once.
            basic.BeginConversion(() => calls++);
            Assert.Equal(3, calls);
            Assert.All(tiles, tile => Assert.Equal((BmType.Green, TileType.Card), (tile.Tile.bmType, tile.Tile.tileType)));
        }

        /// <summary>
        /// A board step that ends when the test says so.
        /// </summary>
        private class Step : AbstractBoardActivity
        {
            /// <summary>
            /// Set when the queue begins this step.
            /// </summary>
            public bool Begun;

            public override void BeginActivity()
            {
                Begun = true;
            }

            public void End()
            {
                // Tells the queue that this step has ended so the next one can begin.
                OnActivityEnded();
            }
        }

        /// <summary>
        /// As the battle scene's GameController and SwapController do: the story battle chosen
        /// from the quest, joined when the scene starts, and the swap done once its lock is given.
        /// </summary>
        internal static void JoinStoryBattle(ClientHarness harness)
        {
            var context = harness.Context;
            // A join-response handler is attached before joining.
            context.GameManager.onGameJoinResponse += response => { };
            // RequestSwap only asks for the swap lock; hooking DoSwap to the lock's success sends
            // the swap once the lock is given.
            context.ServerGameEvents.onSwapLockSuccess += context.ServerGameApi.DoSwap;
            context.GameManager.SetSelectedGameType(GameType.Pve);
            context.GameManager.SetSelectedGameName(StoryBattle);
            context.GameManager.JoinGame();
            // Returns once the main player is in its swap window, the point where swaps and
            // executive plays are taken.
            Assert.True(harness.RunUntil(() => context.ClientGame?.GetMainPlayer()?.PlayerTurnState == PlayerTurnState.SwapWindow));
        }

        /// <summary>
        /// The player's swipe, with the mouse, of the swap's first tile towards its second.
        /// </summary>
        internal static void Swipe(BoardDisplay display, ClientTileSwap swap)
        {
            // Pointer positions come from the drawn tiles' transforms.
            Vector2 from = display.GetTileById(swap.FromId).transform.position, to = display.GetTileById(swap.ToId).transform.position;
            // Pressed on the first tile, moved halfway towards the second, then released there,
            // 0.02 seconds apart.
            Engine.Point(from, true);
            Engine.RunFrame(0.02f);
            Engine.Point((from + to) / 2, true);
            Engine.RunFrame(0.02f);
            Engine.Point((from + to) / 2, false);
        }

        private static ClientTileSwap Swap(ClientBoard board, int fromX, int fromY, int toX, int toY)
        {
            ClientTile from = TileAt(board, fromX, fromY), to = TileAt(board, toX, toY);
            // Positions and ids are taken from the board's current tiles, so the swap matches the
            // board's current state.
            return new ClientTileSwap(from.Id, from.coords, to.Id, to.coords) { BoardId = board.Id };
        }

        /// <summary>
        /// A swap of two neighbours that makes a run of three (or that makes none); the first swap
        /// when no swap does.
        /// </summary>
        internal static ClientTileSwap Swap(ClientBoard board, bool makesRun)
        {
            // Every right and upward neighbour pair on the 8 by 8 board, column by column: 56
            // horizontal and 56 vertical, 112 swaps, starting with (0, 0) and (1, 0).
            var swaps = from x in Enumerable.Range(0, 8) from y in Enumerable.Range(0, 8)
                        from step in new[] { (1, 0), (0, 1) }
                        where x + step.Item1 < 8 && y + step.Item2 < 8
                        select Swap(board, x, y, x + step.Item1, y + step.Item2);
            // If no swap gives the wanted result, the first pair, (0, 0) and (1, 0), is used.
            return swaps.FirstOrDefault(swap => MakesRun(board, swap) == makesRun) ?? swaps.First();
        }

        private static bool MakesRun(ClientBoard board, ClientTileSwap swap)
        {
            // The colour of each cell, taken from a copy so the board itself is never changed;
            // ToDictionary throws if two tiles share a cell.
            var colours = board.Tiles.ToDictionary(t => (t.coords.x, t.coords.y), t => t.bmType);
            var from = (swap.FromPosition.x, swap.FromPosition.y);
            var to = (swap.ToPosition.x, swap.ToPosition.y);
            (colours[from], colours[to]) = (colours[to], colours[from]);
            // True if any cell's next two cells to the right or upward have its colour; cells
            // beyond the edge are missing, so those runs fail. Red at (2, 5), (3, 5) and (4, 5)
            // counts. A run the board already had before the swap counts too.
            return colours.Any(tile => new[] { (1, 0), (0, 1) }.Any(step =>
                Enumerable.Range(1, 2).All(i => colours.TryGetValue((tile.Key.x + i * step.Item1, tile.Key.y + i * step.Item2), out BmType next) && next == tile.Value)));
        }

        /// <summary>
        /// Each tile of the board drawn at its cell, with its colour's gem.
        /// </summary>
        private static void AssertDrawn(ClientBoard board, BoardDisplay display)
        {
            // Each tile has its own controller, no more and no fewer.
            Assert.Equal(board.Tiles.Count, display.TileControllers.Count);
            Assert.All(board.Tiles, tile =>
            {
                // The controller drawn at the tile's cell has the tile's id and the sprite named
                // after its colour, such as "GemRed".
                TileController drawn = display.GetTileAtLocation(tile.coords);
                Assert.Equal(tile.Id, drawn.Tile.Id);
                Assert.Equal("Gem" + tile.bmType, drawn.GetComponentsInChildren<Image>().Single(i => i.name == "TileImage").sprite.name);
            });
        }

        /// <summary>
        /// The objects of the Battle scene that drawing the boards and swapping on them need, as the
        /// scene holds them: the game and board controllers, the board and tile prefabs, the grid
        /// camera, the card popup, the loading splash, the chain bonus, the particle effects and the
        /// billboards.
        /// </summary>
        internal static void BuildBattleScene()
        {
            // A square tile prefab of the client's tile size, its images made as named children
            // and set into its private fields.
            TileController tile = Engine.CreatePrefab("Tile").AddComponent<TileController>();
            tile.GetComponent<RectTransform>().sizeDelta = new Vector2(ClientDefaults.TileSize, ClientDefaults.TileSize);
            foreach (string image in new[] { "TileImage", "CardAvatarImage", "OverlayImage" })
            {
                Set(tile, image, Child<Image>(tile, image));
            }

            Set(tile, "CountdownPanel", Child<RectTransform>(tile, "CountdownPanel").gameObject);
            Set(tile, "CountdownText", Child<Text>(tile, "CountdownText"));
            Set(tile, "BlindEffect", Child<RectTransform>(tile, "BlindEffect").gameObject);
            Set(tile, "CanvasGroup", tile.gameObject.AddComponent<CanvasGroup>());
            // An empty array of star objects.
            Set(tile, "StarObjects", new GameObject[0]);
            Set(tile, "LongPressDetector", tile.gameObject.AddComponent<LongPressDetector>());

            BoardDisplay board = Engine.CreatePrefab("Board").AddComponent<BoardDisplay>();
            Set(board, "TilePrefab", tile);
            Image border = Child<Image>(board, "Border");
            // The border image gets a placeholder sprite.
            border.sprite = CatalogImages.Placeholder("Border");
            Set(board, "borderImage", border);
            CanvasGroup staticDisplay = Child<CanvasGroup>(board, "StaticDisplay");
            staticDisplay.gameObject.AddComponent<Image>();
            Set(board, "StaticDisplayCanvasGroup", staticDisplay);
            BoardDisplayPlayerDisplay player = Child<BoardDisplayPlayerDisplay>(board, "Player");
            Set(player, "AvatarImage", Child<Image>(player, "Avatar"));
            Set(player, "NicknameText", Child<Text>(player, "Nickname"));
            // The board's player display is inactive in the prefab.
            player.gameObject.SetActive(false);
            Set(board, "PlayerDisplay", player);

            // The scene's objects are made inactive so they can be wired first; Wake then starts
            // them all at the end.
            GameObject camera = Inactive("GridCamera");
            camera.AddComponent<Camera>();
            var popup = Inactive("CardInfoPopup").AddComponent<CardInfoPopupController>();
            Set(popup, "Panel", Child<RectTransform>(popup, "Panel").gameObject);
            // The popup's first child is hidden.
            popup.transform.GetChild(0).gameObject.SetActive(false);
            var boards = Inactive("Boards").AddComponent<BoardDisplayController>();
            Set(boards, "boardDisplayPrefab", board);
            var game = Inactive("GameController").AddComponent<GameController>();
            Set(game, "boardDisplayController", boards);
            var splash = Inactive("PveSplash").AddComponent<PveSplashController>();
            Set(splash, "CanvasGroup", splash.gameObject.AddComponent<CanvasGroup>());
            var chainBonus = Wire(Inactive("ChainBonus").AddComponent<ChainBonusController>());
            // The grid camera's controller, popup, board controller, game controller, splash,
            // chain bonus, particle effects and billboards are woken together.
            Wake(camera.AddComponent<GridCameraController>(), popup, boards, game, splash, BuildParticleEffects(), chainBonus, BuildBillboards());
        }

        /// <summary>
        /// The chat as the Chat scene (loaded beside the others) holds it: its canvas and close button.
        /// </summary>
        internal static void BuildChat()
        {
            // The chat's close button is set before the chat object is activated.
            var chat = Inactive("Chat").AddComponent<ChatController>();
            chat.gameObject.AddComponent<Canvas>();
            chat.CloseChatButton = Child<Button>(chat, "Close");
            chat.gameObject.SetActive(true);
        }

        /// <summary>
        /// The particle effects as the Battle and TutorialBattle scenes hold them (inactive): each
        /// pool of the controller with one object of its prefab, the effect its callers take it for
        /// (its parts given, playing for a tenth of a second), indexed pools for the indexes 0 to 3,
        /// and the game-ended effect's status text.
        /// </summary>
        internal static ParticleEffectsController BuildParticleEffects()
        {
            // Every private serialized field of the controller gets pools made here: a single pool
            // field gets one pool, a list field gets entries for the indexes 0 to 3.
            var effects = Inactive("ParticleEffects").AddComponent<ParticleEffectsController>();
            var prefabTypes = new Dictionary<string, Type>
            {
                ["textEffectPool"] = typeof(TextEffectController), ["ExtraBoardMoveEffect"] = typeof(ExtraBoardMoveEffectController),
                ["abilityPlayedTextEffect"] = typeof(AbilityPlayedTextEffectController), ["chainTextEffect"] = typeof(BoardTextEffectController),
                ["damageTextEffect"] = typeof(BoardTextEffectController), ["healTextEffect"] = typeof(BoardTextEffectController),
                ["TurnMessageEffect"] = typeof(TurnMessageEffectController), ["PvpPhaseTwoActivatedEffect"] = typeof(TurnMessageEffectController),
                ["ChainBonusEndedEffect"] = typeof(ParticleTextEffectController), ["BoardShiftEffect"] = typeof(BoardShiftEffectController),
                ["tileMatchChainEffectPools"] = typeof(TileMatchChainEffectController)
            };
            foreach (FieldInfo field in typeof(ParticleEffectsController).GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => f.IsDefined(typeof(SerializeField))))
            {
                // Each pool's prefab is named after its field and index, such as
                // "damageTextEffect0", and its component type is looked up by the field's name,
                // with GenericEffectController as the default.
                Func<int, EffectObjectPool> pool = index => Pool(field.Name + index, prefabTypes.GetValueOrDefault(field.Name, typeof(GenericEffectController)));
                if (field.FieldType == typeof(EffectObjectPool))
                {
                    field.SetValue(effects, pool(0));
                }
                else if (field.FieldType.IsGenericType)
                {
                    // A list field gets a new list of its entry type; each entry's public index
                    // and pool fields are set, so entry 2 holds index 2 and the pool "<field>2".
                    var list = (System.Collections.IList)Activator.CreateInstance(field.FieldType);
                    Type entry = field.FieldType.GetGenericArguments()[0];
                    for (int index = 0; index < 4; index++)
                    {
                        list.Add(Activator.CreateInstance(entry));
                        entry.GetField("index").SetValue(list[index], index);
                        entry.GetField("pool").SetValue(list[index], pool(index));
                    }

                    field.SetValue(effects, list);
                }
            }

            return effects;
        }

        private static EffectObjectPool Pool(string name, Type type)
        {
            // The component type is only known at run time, so it is added through GameObject's
            // non-public AddComponent method, found by reflection, and then wired.
            var prefab = Wire((Component)typeof(GameObject).GetMethod("AddComponent", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Engine.CreatePrefab(name), new object[] { type }));
            // Text effects get a Text and a CanvasGroup.
            foreach (Component text in prefab.GetComponentsInChildren<EffectPoolObject>(true).Where(e => e is BoardTextEffectController || e is AbilityPlayedTextEffectController))
            {
                text.gameObject.AddComponent<Text>();
                text.gameObject.AddComponent<CanvasGroup>();
            }

            // The game-ended effect's prefab, at index 0, is given a StatusText child.
            if (name == "GameEndedEffect0")
            {
                Child<Text>(prefab, "StatusText");
            }

            // Effect types with a private effectDuration play for 0.1 seconds; the
            // null-conditional skips types without that field.
            type.GetField("effectDuration", BindingFlags.Instance | BindingFlags.NonPublic)?.SetValue(prefab, 0.1f);
            var pool = new EffectObjectPool();
            Set(pool, "prefab", prefab);
            // Each pool starts with one object of its prefab.
            Set(pool, "startingPoolSize", 1);
            return pool;
        }

        /// <summary>
        /// The billboards as the Battle scene holds them (inactive): a display on each side with its
        /// particle and an inactive template of each effect, whose fading parts have canvas groups;
        /// the monster ability's text fades in in half a second and stays a second, a card used five.
        /// </summary>
        internal static BillboardController BuildBillboards()
        {
            var billboards = Inactive("Billboards").AddComponent<BillboardController>();
            foreach (string side in new[] { "NorthBillboardDisplay", "SouthBillboardDisplay" })
            {
                // Each side's display is wired and set into the controller's field of the same
                // name, along with the card stats displays under it.
                BillboardDisplay display = Wire(Child<BillboardDisplay>(billboards, side));
                Set(billboards, side, display);
                foreach (MyCardStatsDisplay stats in display.GetComponentsInChildren<MyCardStatsDisplay>(true))
                {
                    Wire(stats);
                }

                foreach (BillboardEffect effect in display.GetComponentsInChildren<BillboardEffect>(true))
                {
                    // Parts of an effect that have no CanvasGroup get one, and then the effect is
                    // deactivated.
                    foreach (Transform part in effect.GetComponentsInChildren<Transform>(true).Where(t => t.GetComponent<CanvasGroup>() == null))
                    {
                        part.gameObject.AddComponent<CanvasGroup>();
                    }

                    effect.gameObject.SetActive(false);
                }

                var monsterAbility = display.GetComponentInChildren<BillboardMonsterAbilityActivatedEffect>(true);
                // The monster ability's text fades at speed 2 and waits 1 before fading; the card
                // effect fades at speed 2 and waits 5.
                Set(monsterAbility, "TextFadeSpeed", 2f);
                Set(monsterAbility, "TextWaitBeforeFadeDelay", 1f);
                var cardActivated = display.GetComponentInChildren<BillboardCardActivatedEffect>(true);
                Set(cardActivated, "CardFadeSpeed", 2f);
                Set(cardActivated, "CardWaitBeforeFadeDelay", 5f);
            }

            return billboards;
        }

        private static ClientTile TileAt(ClientBoard board, int x, int y)
        {
            // Single throws if the cell has no tile or more than one.
            return board.Tiles.Single(t => t.coords.x == x && t.coords.y == y);
        }
    }
}
