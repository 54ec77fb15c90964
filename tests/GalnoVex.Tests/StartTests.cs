/*
 * Boots the game client against the in-process server through ClientHarness and checks the
 * start-up path. The tests cover a full boot that reaches Home with static data and player data, a
 * stored install the server rejects, failover across the lighthouse hosts, delivery of a message
 * to its subscriber, and reconnects after a second Connect or a dropped socket. ClientHarness.Boot
 * yields a harness that has already booted. Build lets a test change the stored install or the
 * host list first and then call StartScene.Boot itself. Static state such as GameInstalls.Current
 * and ClusterInfo.LighthouseNodes is shared between tests, so the failover test puts the host list
 * back in a finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.WebSockets;
using Example;
using MeldaRa;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static GalnoVex.Tests.SceneObjects;

namespace GalnoVex.Tests
{
    public class StartTests
    {
        [Fact]
        public void TheBootLogsInLoadsStaticDataAndPlayerDataAndReachesHome()
        {
            using var harness = ClientHarness.Boot();

            Assert.Equal("Home", SceneManager.GetActiveScene().name);
            Assert.True(harness.Server.State.Players.ContainsKey(GameInstalls.Current.Id));
            Assert.Contains(StaticData.Quests, q => q.EncounterName == "B1-C1-Z1-2");
            Assert.NotNull(StaticData.GetMonsterById(1));
            Assert.Contains(harness.Context.PlayerDataManager.PlayerData.Items, i => i.ItemType == ItemType.Gold && i.Quantity > 0);
            // harness.Log collects game load errors, as the failover test shows, so an empty log
            // means the boot reported none.
            Assert.Empty(harness.Log);
        }

        [Fact]
        public void AStoredInstallTheServerDoesNotKnowIsReplacedByANewOne()
        {
            using var harness = ClientHarness.Build();
            string forgotten = Guid.NewGuid().ToString();
            // The unknown id is made current before the boot. The assertions then show that the
            // client took a new id and that the server registered it.
            GameInstalls.Load().SetCurrent(new GameInstall { Id = forgotten });

            Assert.True(StartScene.Boot());
            Assert.NotEqual(forgotten, GameInstalls.Current.Id);
            Assert.True(harness.Server.State.Players.ContainsKey(GameInstalls.Current.Id));
        }

        [Fact]
        public void ClusterInfoMovesToTheNextHostAfterAFailedOneAndFailsOnceAfterTheLast()
        {
            // The shared list is saved here so that finally restores it even when an assertion
            // throws.
            List<string> hosts = ClusterInfo.LighthouseNodes[AppEnv.Development];
            // Nothing listens on 127.0.0.2 or 127.0.0.3: those hosts refuse at once.
            ClusterInfo.LighthouseNodes[AppEnv.Development] = new List<string> { "127.0.0.2", "localhost" };
            try
            {
                using (var harness = ClientHarness.Build())
                {
                    Assert.True(StartScene.Boot());
                    Assert.Empty(harness.Log);
                }

                ClusterInfo.LighthouseNodes[AppEnv.Development] = new List<string> { "127.0.0.2", "127.0.0.3" };
                using (var harness = ClientHarness.Build())
                {
                    // Both hosts refuse, so Boot returns false and exactly one fatal line is
                    // logged, not one for each host.
                    Assert.False(StartScene.Boot());
                    Assert.Equal("Unable not connect to server.", StartScene.Error());
                    Assert.Equal(new[] { "Game load error Connect (fatal): Unable not connect to server." }, harness.Log);
                }
            }
            finally
            {
                ClusterInfo.LighthouseNodes[AppEnv.Development] = hosts;
            }
        }

        [Fact]
        public void TheClientRefusesAMessageOfTypeNoneAndHandsAMessageToItsSubscriber()
        {
            var none = new MemoryStream(Client.Serialize(new BmMessage()));
            // A default BmMessage carries type None, and Deserialize throws for it. No connection
            // is needed for this check.
            Assert.Throws<ApplicationException>(() => Client.Deserialize(none));

            using var harness = ClientHarness.Boot();
            BmMessage received = null;
            harness.Context.Client.Subscribe(BmMessageType.PlayerDataResponse, message => received = message);
            harness.Context.Client.SendGameMessage(new PlayerDataRequest { PlayerDataRequestType = PlayerDataRequestType.GetPlayerQuests });

            // RunUntil returns false if the condition never comes true, so Assert.True turns a
            // lost answer into a failure.
            Assert.True(harness.RunUntil(() => received != null));
            Assert.Equal(PlayerDataRequestType.GetPlayerQuests, received.PlayerDataResponse.PlayerDataRequestType);
        }

        [Fact]
        public void ASecondConnectReconnectsAndLoadsTheGameAgainWithTheSameInstall()
        {
            using var harness = ClientHarness.Boot();
            string install = GameInstalls.Current.Id;
            int reloads = 0, loads = 0;
            // The counters are attached after the boot, so they see only what the extra Connect
            // causes: one reload followed by one load.
            GameLoader.Instance.OnGameReload += () => reloads++;
            GameLoader.Instance.OnGameLoaded += () => loads++;

            GameLoader.Instance.Connect();

            Assert.True(harness.RunUntil(() => loads == 1));
            Assert.Equal(1, reloads);
            Assert.Equal(install, GameInstalls.Current.Id);
            Assert.True(harness.Context.Client.HasConnection());
            Assert.Empty(harness.Log);
        }

        [Fact]
        public void AfterTheServerDropsTheConnectionFocusReturningReconnectsAndLoadsHomeAgain()
        {
            using var harness = ClientHarness.Boot();
            string install = GameInstalls.Current.Id;
            // The marker is created on the current Home scene. It compares equal to null only once
            // Unity has destroyed it, so the later check proves that Home was loaded again and was
            // not simply still active.
            var marker = new GameObject("OnTheHomeScene");
            // The server drops the connection, as its restart or a lost network would.
            lock (harness.Server.State)
            {
                // Reflection reaches the server's private Sessions list and each session's Socket
                // backing field. Abort drops the socket without a close handshake, and the lock on
                // State is held while the list is walked.
                Get<List<GameServer.Server.Session>>(harness.Server, "Sessions").ForEach(s => Get<WebSocket>(s, "<Socket>k__BackingField").Abort());
            }

            Assert.True(harness.RunUntil(() => !harness.Context.Client.HasConnection()));
            // Focus is lost and regained only after the client has seen the drop. The test relies
            // on regaining focus to start the reconnect.
            Engine.SetApplicationFocus(false);
            Engine.SetApplicationFocus(true);
            Assert.True(harness.RunUntil(() => marker == null && SceneManager.GetActiveScene().name == SceneName.Home.ToString()));
            Assert.True(harness.Context.Client.HasConnection());
            Assert.Equal(install, GameInstalls.Current.Id);
            Assert.Empty(harness.Log);
        }
    }
}
