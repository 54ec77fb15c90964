using System;
using System.IO;
using System.Net.WebSockets;
using System.Threading;
using System.Threading.Tasks;
using MeldaRa;
using Xunit;

namespace GalnoVex.Tests
{
    public class GameServerTests
    {
        [Fact]
        public async Task FirstStartCreatesAnInstallThatLogsInAndGetsItsPlayerData()
        {
            var server = new GameServer.Server(null);
            server.Start(0);
            try
            {
                using var socket = await Connect(server);
                var created = await Request(socket, new GameInstallRequest { GameInstallCommand = GameInstallCommand.AddNew, GameInstall = new GameInstall() });
                var install = created.GameInstallResponse.GameInstall;
                Assert.Equal(GameInstallResponseStatus.Success, created.GameInstallResponse.GameInstallResponseStatus);
                Assert.Equal(1, install.Level);
                Assert.False(string.IsNullOrEmpty(install.ShortId));
                Assert.True(created.ServerTime > 0);

                var refused = await Request(socket, new AuthenticationRequest { InstallId = Guid.NewGuid().ToString() });
                Assert.False(refused.AuthenticationResponse.Success);
                Assert.Equal(AuthenticationResponse.FailureReason.NotExisting, refused.AuthenticationResponse.Reason);
                Assert.True((await Request(socket, new AuthenticationRequest { InstallId = install.Id })).AuthenticationResponse.Success);
                var started = await Request(socket, new GameInstallRequest { GameInstallCommand = GameInstallCommand.StartRequest, GameInstall = new GameInstall { Id = install.Id } });
                Assert.Equal(install.Id, started.GameInstallResponse.GameInstall.Id);

                var playerData = await Request(socket, new PlayerDataRequest { PlayerDataRequestType = PlayerDataRequestType.GetPlayerData });
                Assert.Equal(PlayerDataRequestType.GetPlayerData, playerData.PlayerDataResponse.PlayerDataRequestType);
                Assert.Contains(playerData.PlayerDataResponse.PlayerData.Items, i => i.ItemType == ItemType.Gold && i.OwnerId == install.Id && i.Quantity > 0);
                Assert.NotNull(playerData.PlayerDataResponse.PlayerData.PlayerQuests);
            }
            finally
            {
                server.Stop();
            }
        }

        private static async Task<ClientWebSocket> Connect(GameServer.Server server)
        {
            var socket = new ClientWebSocket();
            await socket.ConnectAsync(new Uri($"ws://127.0.0.1:{server.Port}"), CancellationToken.None);
            return socket;
        }

        private static async Task<BmMessage> Request(ClientWebSocket socket, object message)
        {
            var sent = new MemoryStream();
            new GameDataSerializer().Serialize(sent, BmMessage.ToBmMessage(message));
            await socket.SendAsync(sent.ToArray(), WebSocketMessageType.Binary, true, CancellationToken.None);

            var received = new MemoryStream();
            var buffer = new byte[4096];
            using var timeout = new CancellationTokenSource(TimeSpan.FromSeconds(10));
            WebSocketReceiveResult result;
            do
            {
                result = await socket.ReceiveAsync(buffer, timeout.Token);
                received.Write(buffer, 0, result.Count);
            }
            while (!result.EndOfMessage);

            received.Position = 0;
            return (BmMessage)new GameDataSerializer().Deserialize(received, null, typeof(BmMessage));
        }
    }
}
