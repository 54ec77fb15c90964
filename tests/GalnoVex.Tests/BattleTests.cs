using System;
using System.Collections.Generic;
using System.Linq;
using MeldaRa;
using MeldaRa.ClientModels;
using Xunit;

namespace GalnoVex.Tests
{
    public class BattleTests
    {
        private const string StoryBattle = "B1-C1-Z1-2";

        [Fact]
        public void JoiningAStoryBattleRaisesTheJoinAndBoardsCreatedAndFillsTheClientGame()
        {
            using var harness = ClientHarness.Boot();
            var context = harness.Context;
            JoinGameResponse joined = null;
            List<ClientBoard> boards = null;
            GameState? joinState = null;
            context.GameManager.onGameJoinResponse += response => joined = response;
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
            Assert.Equal(boards.Select(b => b.Id), game.ClientBoards.Select(b => b.Id));
            Assert.Equal(64, game.GetMainPlayerBoard().Tiles.Select(t => (t.coords.x, t.coords.y)).Distinct().Count());
            Assert.Equal("Auditor", game.GetMainPlayerBoardMonster().name);
            Assert.Contains(game.ClientBoards, b => b.Id == game.GetMainPlayerBoardMonster().BoardId);
            Assert.Equal(PlayerTurnState.SwapWindow, game.GetMainPlayer().PlayerTurnState);
            Assert.NotNull(context.GameManager.SwapToken);
            Assert.NotEmpty(context.GameManager.BattleDeckData.GetExecutiveCards());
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

            ClientTileSwap swap = Swap(board, 0, 0, 1, 0);
            Assert.True(context.ServerGameApi.RequestSwap(swap));
            Assert.False(context.ServerGameApi.RequestSwap(Swap(board, 2, 2, 2, 3)));
            Assert.True(harness.RunUntil(() => windows == 1));

            TileUpdates moved = tileUpdates[0];
            Assert.Equal(TileUpdate.Type.MoveTile, moved.Type);
            Assert.Equal(new[] { swap.FromId, swap.ToId }, moved.Updates.Select(u => u.TileId));
            Assert.All(tileUpdates.Skip(1), updates => Assert.Equal(TileUpdate.Type.MATCHES, updates.Type));
            Assert.Equal(1, swaps);
            Assert.Null(started);
            Assert.Null(context.GameManager.PendingSwap);
            AssertWholeBoard(board);
            Assert.All(tileUpdates.SelectMany(u => u.Updates).Where(u => u.action == TileUpdate.Action.Remove), u => Assert.Null(board.GetById(u.TileId)));

            Assert.True(context.ServerGameApi.RequestSwap(Swap(board, 3, 3, 3, 4)));
            Assert.True(harness.RunUntil(() => started != null && windows == 2));
            Assert.True(context.ClientGame.IsMainPlayer(started));
            Assert.Equal(2, context.TurnStateHandler.CurrentTurnUpdate.Turn);
            Assert.Equal(PlayerTurnState.SwapWindow, started.PlayerTurnState);
            AssertWholeBoard(board);
            Assert.Empty(harness.Log);
        }

        [Fact]
        public void BeatingTheLastMonsterEndsTheGameWithTheLoot()
        {
            using var harness = ClientHarness.Boot();
            var context = harness.Context;
            JoinStoryBattle(harness);
            double experience = GameInstalls.Current.Experience;
            GameEndResponse end = null;
            int windows = 0;
            context.ServerGameEvents.onGameEnd += response => end = response;
            context.TurnStateHandler.OnStartSwapWindow += () => windows++;

            for (int move = 0; end == null && move < 40; move++)
            {
                Assert.True(context.ServerGameApi.RequestSwap(MatchingSwap(context.ClientGame.GetMainPlayerBoard())));
                Assert.True(harness.RunUntil(() => end != null || windows > move));
            }

            Assert.Equal(GameEndStatus.TeamWon, end.GameEndStatus);
            Assert.Equal(0f, context.ClientGame.GetMainPlayerBoardMonster().Health);
            PlayerItem gold = end.ClientLoot.Containers.Single().Items.Single();
            Assert.Equal(ItemType.Gold, gold.Item.ItemType);
            Assert.Equal(100, gold.Item.Quantity);
            Assert.Equal(experience + 100, end.TotalPlayerExperience);
            Assert.False(context.GameManager.IsGamePlaying);
            Assert.Empty(harness.Log);
        }

        /// <summary>
        /// As the battle scene's GameController and SwapController do: the story battle chosen
        /// from the quest, joined when the scene starts, and the swap done once its lock is given.
        /// </summary>
        private static void JoinStoryBattle(ClientHarness harness)
        {
            var context = harness.Context;
            context.GameManager.onGameJoinResponse += response => { };
            context.ServerGameEvents.onSwapLockSuccess += context.ServerGameApi.DoSwap;
            context.GameManager.SetSelectedGameType(GameType.Pve);
            context.GameManager.SetSelectedGameName(StoryBattle);
            context.GameManager.JoinGame();
            Assert.True(harness.RunUntil(() => context.ClientGame?.GetMainPlayer()?.PlayerTurnState == PlayerTurnState.SwapWindow));
        }

        private static ClientTileSwap Swap(ClientBoard board, int fromX, int fromY, int toX, int toY)
        {
            ClientTile from = TileAt(board, fromX, fromY), to = TileAt(board, toX, toY);
            return new ClientTileSwap(from.Id, from.coords, to.Id, to.coords) { BoardId = board.Id };
        }

        /// <summary>
        /// A swap of two neighbours that makes a run of three, or the first swap when none does.
        /// </summary>
        private static ClientTileSwap MatchingSwap(ClientBoard board)
        {
            var swaps = from x in Enumerable.Range(0, 8) from y in Enumerable.Range(0, 8)
                        from step in new[] { (1, 0), (0, 1) }
                        where x + step.Item1 < 8 && y + step.Item2 < 8
                        select Swap(board, x, y, x + step.Item1, y + step.Item2);
            return swaps.FirstOrDefault(swap => MakesRun(board, swap)) ?? swaps.First();
        }

        private static bool MakesRun(ClientBoard board, ClientTileSwap swap)
        {
            var colours = board.Tiles.ToDictionary(t => (t.coords.x, t.coords.y), t => t.bmType);
            var from = (swap.FromPosition.x, swap.FromPosition.y);
            var to = (swap.ToPosition.x, swap.ToPosition.y);
            (colours[from], colours[to]) = (colours[to], colours[from]);
            return colours.Any(tile => new[] { (1, 0), (0, 1) }.Any(step =>
                Enumerable.Range(1, 2).All(i => colours.TryGetValue((tile.Key.x + i * step.Item1, tile.Key.y + i * step.Item2), out BmType next) && next == tile.Value)));
        }

        private static ClientTile TileAt(ClientBoard board, int x, int y)
        {
            return board.Tiles.Single(t => t.coords.x == x && t.coords.y == y);
        }

        /// <summary>
        /// After the updates the board is whole again: one tile on each of its 64 cells.
        /// </summary>
        private static void AssertWholeBoard(ClientBoard board)
        {
            Assert.Equal(64, board.Tiles.Count);
            Assert.Equal(64, board.Tiles.Select(t => (t.coords.x, t.coords.y)).Where(c => c.x is >= 0 and < 8 && c.y is >= 0 and < 8).Distinct().Count());
        }
    }
}
