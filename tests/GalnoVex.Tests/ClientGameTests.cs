/*
 * Checks how ClientGame answers the battle screens' questions and how its boards hash behaves. A
 * fixed two-team game is built fresh for each check. The main player is found through the static
 * GameInstall.Main, so a test sets it first and Dispose clears it afterwards. The StaticState
 * collection stops xUnit from running these tests alongside others that share that static state.
 */
using System;
using System.Linq;
using MeldaRa;
using MeldaRa.ClientModels;
using Xunit;

namespace GalnoVex.Tests
{
    /// <summary>
    /// The running game as the battle screens query it, and the boards hash the server checks.
    /// </summary>
    [Collection("StaticState")]
    public class ClientGameTests : IDisposable
    {
        public void Dispose()
        {
            // GameInstall.Main is static, so leaving it set would decide the main player in
            // whichever test runs next.
            GameInstall.Main = null;
        }

        /// <summary>
        /// All tiles share one colour and type, so only their ids and coordinates can tell two
        /// boards apart in the hash.
        /// </summary>
        static ClientTile Tile(int id, int x, int y)
        {
            return new ClientTile { Id = id, bmType = BmType.Red, tileType = TileType.Basic, coords = new Point2D(x, y) };
        }

        /// <summary>
        /// Team 1 holds this device's player (short id "me") and an ally, team 2 the opponent; the
        /// main player's board 100 faces monster 500.
        /// </summary>
        static ClientGame Game()
        {
            var game = new ClientGame();
            game.Teams.Add(new ClientTeam { Id = 1, Players = { new ClientPlayer { Id = 10, ShortId = "me", BoardId = 100 }, new ClientPlayer { Id = 11, ShortId = "ally", BoardId = 101 } } });
            game.Teams.Add(new ClientTeam { Id = 2, Players = { new ClientPlayer { Id = 20, ShortId = "foe" } } });
            game.Waves.Add(new ClientWave { Number = 1, Monsters = { new ClientMonster { Id = 500 } } });
            game.ClientBoards.Add(new ClientBoard { Id = 100, MonsterId = 500, Tiles = { Tile(1, 0, 0), Tile(2, 1, 0) } });
            game.ClientBoards.Add(new ClientBoard { Id = 101, Tiles = { Tile(3, 0, 0) } });
            return game;
        }

        [Fact]
        public void MainPlayerIsTheOneOfThisDevicesInstall()
        {
            // The player whose ShortId matches the install's "me" is the main player, and the
            // team, allies and board monster all follow from that player.
            GameInstall.Main = new GameInstall { ShortId = "me" };
            var game = Game();

            Assert.Equal(10, game.GetMainPlayer().Id);
            Assert.True(game.IsMainPlayer(10));
            Assert.False(game.IsMainPlayer(11));
            Assert.Equal(1, game.GetPlayerTeam().Id);
            Assert.Equal(2, game.GetOpponentTeam().Id);
            Assert.Equal(new[] { 11 }, game.Allies("me").Select(p => p.Id));
            Assert.Equal(500, game.GetMainPlayerBoardMonster().Id);
            // 500 is a monster id, not a player id, so no team is found and null comes back.
            Assert.Null(game.GetPlayerTeam(500));
        }

        [Fact]
        public void BoardsHashFollowsTheTilesNotTheOrderOfTheLists()
        {
            var game = Game();
            var hash = game.CreateBoardsHash();
            var reordered = Game();
            // After this reverse, index 1 holds board 100, the board with two tiles, so the next
            // line really reorders tiles.
            reordered.ClientBoards.Reverse();
            reordered.ClientBoards[1].Tiles.Reverse();

            Assert.Equal(hash, reordered.CreateBoardsHash());

            // Moving a tile on a clone leaves the hash unchanged, so Clone does not share its
            // tiles with the game's board.
            game.GetBoardById(100).Clone().Tiles[0].coords = new Point2D(5, 5);
            Assert.Equal(hash, game.CreateBoardsHash());

            // The same move made on the board itself changes the hash, so tile coordinates feed
            // into it.
            game.GetBoardById(100).Tiles[0].coords = new Point2D(5, 5);
            Assert.NotEqual(hash, game.CreateBoardsHash());
        }
    }
}
