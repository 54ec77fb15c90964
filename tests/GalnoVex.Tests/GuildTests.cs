/*
 * Drives guild features the way a player does. Each test boots a ClientHarness, builds screen
 * components with Make and Wire, presses their buttons and runs frames with RunUntil until a
 * condition holds. It then checks the client's view and the server's State. Other players are
 * RawPlayer connections that Send requests and Receive responses by message type. The helpers at
 * the end build a guild with one accepted member, the applications tab and the furniture screen,
 * and read popups and rank buttons. Every test ends by asserting that the harness log is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MeldaRa;
using MeldaRa.Ecs;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static GalnoVex.Tests.SceneObjects;

namespace GalnoVex.Tests
{
    /// <summary>
    /// Guilds as a player uses them: the screens built as their scenes hold them, GuildManager and
    /// TradeManager as ClientContext joins them, against the stand-in server; other players on raw
    /// websockets.
    /// </summary>
    public class GuildTests
    {
        [Fact]
        public void AGuildMadeOnTheBrowseScreenIsFoundByNameAndJoinedByASecondPlayerTheLeaderAccepts()
        {
            using var harness = ClientHarness.Boot();
            // The guild row prefab is wired as a child of the browse screen. The screen clones it
            // for the rows it keeps in GuildItems.
            var browse = Wire(Make<GuildBrowseController>("GuildBrowse"), engineOnly: true);
            Set(browse, "GuildItemPrefab", Wire(Make<GuildItemDisplay>("GuildItem", browse), engineOnly: true));
            foreach (string input in new[] { "CreateGuildNameInput", "SearchGuildNameInput" })
            {
                Get<InputField>(browse, input).placeholder = new GameObject("Placeholder").AddComponent<Text>();
            }

            // Activating the screen starts the first guild load. LoadingGo stays shown until that
            // load answers, which is why each step below waits for it to hide.
            browse.gameObject.SetActive(true);
            var loading = Get<GameObject>(browse, "LoadingGo");
            var rows = Get<List<GuildItemDisplay>>(browse, "GuildItems");
            Assert.True(harness.RunUntil(() => !loading.activeSelf));
            // The leave button is hidden while the player has no guild of their own.
            Assert.False(Get<Button>(browse, "LeaveGuildButton").gameObject.activeSelf);

            Click(browse, "CreateNewGuildButton");
            Get<InputField>(browse, "CreateGuildNameInput").text = "Night Shift";
            Click(browse, "CreateGuildButton");
            // The wait needs both conditions: loading done, and a row with the new name. Loading
            // alone could finish on the list fetched before the create.
            Assert.True(harness.RunUntil(() => !loading.activeSelf && rows.Any(r => r.Guild.Name == "Night Shift")));
            ClientGuild guild = harness.Context.GuildManager.GetPlayerGuild();
            Assert.Equal(("Night Shift", GuildRank.Leader), (guild.Name, GameInstalls.Current.GuildRank));
            Assert.True(Get<Button>(browse, "LeaveGuildButton").gameObject.activeSelf);
            // Only the row whose guild Id matches the player's guild shows YourGuildText.
            Assert.True(Get<Text>(rows.Single(r => r.Guild.Id == guild.Id), "YourGuildText").gameObject.activeSelf);

            Click(browse, "SearchGuildsButton");
            // The lowercase search still returns exactly the "Night Shift" guild, so the name
            // search ignores case.
            Get<InputField>(browse, "SearchGuildNameInput").text = "night shift";
            Click(browse, "SearchGuildButton");
            Assert.True(harness.RunUntil(() => !loading.activeSelf && rows.Count == 1));
            Assert.Equal(guild.Id, rows[0].Guild.Id);

            RawPlayer player = harness.AddRawPlayer();
            // The uppercase name sent over the raw socket finds the same guild, so the server's
            // FindByName ignores case too.
            player.Send(new GuildRequest(GuildRequestType.FindByName) { GuildName = "NIGHT SHIFT" });
            string found = player.Receive(BmMessageType.GuildResponse).GuildResponse.ClientGuild.Id;
            player.Send(new GuildRequest(GuildRequestType.JoinRequest) { GuildId = found });
            // A successful JoinRequest only records the application. The player becomes a member
            // only once the leader accepts below.
            Assert.True(player.Receive(BmMessageType.GuildResponse).GuildResponse.Success);

            var asking = ApplicationsTab();
            // The applications tab lists the pending request under the requester's GameInstall.
            Assert.True(harness.RunUntil(() => asking.Count == 1));
            Assert.Equal(player.Install.ShortId, asking[0].GameInstall.ShortId);

            List<GameInstall> members = null;
            GuildManager guilds = harness.Context.GuildManager;
            // Both handlers are attached before the click, so the accept reply triggers a member
            // fetch and the fetched list is captured. The wait on members being non-null therefore
            // covers both round trips.
            guilds.OnAcceptJoin += (success, error) => guilds.GetMembers(guild.Id, GuildMemberQueryType.AllMembers);
            guilds.OnGuildMembers += installs => members = installs.ToList();
            Click(asking[0], "acceptButton");
            Assert.True(harness.RunUntil(() => members != null));
            // The accepted player joins at rank Member. The count of 2 is the leader plus the new
            // member.
            Assert.Equal(GuildRank.Member, members.Single(m => m.ShortId == player.Install.ShortId).GuildRank);
            Assert.Equal(2, members.Count);
            Assert.Empty(harness.Log);
        }

        [Fact]
        public void TheAdminScreenShowsAJoinRequestToAcceptAndRenamesTheGuild()
        {
            using var harness = ClientHarness.Boot();
            GuildManager guilds = harness.Context.GuildManager;
            // The guild is created through GuildManager directly. Waiting for the Leader rank
            // confirms the creation reached the client before the join request is sent.
            guilds.Create("Early Shift", string.Empty);
            Assert.True(harness.RunUntil(() => GameInstalls.Current.GuildRank == GuildRank.Leader));
            RawPlayer player = harness.AddRawPlayer();
            player.Send(new GuildRequest(GuildRequestType.JoinRequest) { GuildId = GameInstalls.Current.GuildId });
            // The response is read before the admin screen opens, so the join request is already
            // on the server when the screen loads its list.
            player.Receive(BmMessageType.GuildResponse);

            var admin = Wire(Make<GuildAdminController>("GuildAdmin"), engineOnly: true);
            // Each request row is built from PlayerMessageTemplate. The Name text and Accept
            // object added here are found by name on the row further down.
            new GameObject("Name").AddComponent<Text>().transform.SetParent(admin.PlayerMessageTemplate.transform, false);
            new GameObject("Accept").transform.SetParent(admin.PlayerMessageTemplate.transform, false);
            admin.gameObject.SetActive(true);
            Assert.True(harness.RunUntil(() => admin.Title.text == "Early Shift"));
            // Exactly one child in the container means exactly one pending request is shown.
            Transform request = admin.PlayerMessageContainer.Cast<Transform>().Single();
            Assert.Equal((player.Install.ShortId, true), (request.Find("Name").GetComponent<Text>().text, request.Find("Accept").gameObject.activeSelf));

            // Accepting goes through the screen's handler with the row's GameObject. The row then
            // leaves the container, and the server's copy of the player now has the leader's
            // GuildId.
            admin.OnAcceptJoinSubmit(request.gameObject);
            Assert.True(harness.RunUntil(() => admin.PlayerMessageContainer.childCount == 0));
            Assert.Equal(GameInstalls.Current.GuildId, harness.Server.State.PlayersByShortId[player.Install.ShortId].Install.GuildId);
            admin.GuildName.text = "Late Shift";
            // The rename is checked in two places: the screen title and the guild GuildManager
            // reports.
            admin.OnSetInfoSubmit();
            Assert.True(harness.RunUntil(() => admin.Title.text == "Late Shift"));
            Assert.Equal("Late Shift", guilds.GetPlayerGuild().Name);
            Assert.Empty(harness.Log);
        }

        [Fact]
        public void TheGuildHubOpensForAPlayerWithoutAndWithAPendingNewPlayerObjective()
        {
            using var harness = ClientHarness.Boot();
            EntityManager entities = harness.Context.EntityManager;
            SharedEntityPool pool = harness.Server.State.Players[GameInstalls.Current.Id].Data.SharedEntityPool;
            // The same steps run twice: first with no open new-player objective, then with one of
            // type ControlHubGuilds. The hub has to open in both cases.
            foreach (bool pending in new[] { false, true })
            {
                // Changes to the server's pool happen under a lock on State, keeping them apart
                // from any other code that locks the same object.
                lock (harness.Server.State)
                {
                    // Every existing objective is marked completed. That way, the only one
                    // GetNextObjective can return is the one added in the pending case.
                    new NewPlayerObjectiveSystem(pool).GetEntities().ForEach(o => o.GetNewPlayerObjective().IsCompleted = true);
                    if (pending)
                    {
                        SharedEntity objective = pool.CreateEntity("Open the guild hub", FeatureCategory.NewPlayerObjectives);
                        objective.AddComponent(new NewPlayerObjective { Title = "Open the guild hub" });
                        objective.GetObjectiveType().type = ObjectiveType.Type.ControlHubGuilds;
                    }
                }

                // GetEntityPool asks for a fresh pool. The client replaces the SharedEntityPools
                // entry when the answer arrives, so waiting for a different object than before
                // means the reload is done.
                SharedEntityPool before = entities.SharedEntityPools[GameInstalls.Current.Id];
                entities.GetEntityPool(GameInstalls.Current.Id);
                Assert.True(harness.RunUntil(() => entities.SharedEntityPools[GameInstalls.Current.Id] != before));
                Assert.Equal(pending, entities.GetSystemPool(GameInstalls.Current.Id).NewPlayerObjectiveSystem.GetNextObjective() != null);

                var hub = Wire(Make<ControlHubGuildsController>("GuildHub"), engineOnly: true);
                Get<Button>(hub, "membersButton").gameObject.AddComponent<CanvasGroup>();
                hub.gameObject.SetActive(true);
                // The hub has loaded once its level text begins with "LEVEL". The player never
                // created a guild, so the name shown is the NPC guild's.
                Assert.True(harness.RunUntil(() => Get<Text>(hub, "guildLevelText").text.StartsWith("LEVEL")));
                Assert.Equal(GameServer.Server.NpcGuildName, Get<Text>(hub, "guildNameText").text);
                // The hub is destroyed so the second pass builds a new one, rather than
                // reactivating the screen from the first pass.
                UnityEngine.Object.Destroy(hub.gameObject);
                Assert.Empty(harness.Log);
            }
        }

        [Fact]
        public void AfterTheAdminScreenHasClosedTheApplicationsTabListsAJoinRequestAndAcceptsIt()
        {
            using var harness = ClientHarness.Boot();
            harness.Context.GuildManager.Create("Split Shift", string.Empty);
            Assert.True(harness.RunUntil(() => GameInstalls.Current.GuildRank == GuildRank.Leader));
            var admin = Wire(Make<GuildAdminController>("GuildAdmin"), engineOnly: true);
            admin.gameObject.SetActive(true);
            Assert.True(harness.RunUntil(() => admin.Title.text == "Split Shift"));
            // The admin screen loads once and is destroyed before any request arrives. The
            // applications tab must then list and accept the request without the closed screen
            // getting in the way.
            UnityEngine.Object.Destroy(admin.gameObject);
            RawPlayer player = harness.AddRawPlayer();
            player.Send(new GuildRequest(GuildRequestType.JoinRequest) { GuildId = GameInstalls.Current.GuildId });
            player.Receive(BmMessageType.GuildResponse);

            var asking = ApplicationsTab();
            Assert.True(harness.RunUntil(() => asking.Count == 1));
            Click(asking[0], "acceptButton");
            GameInstall member = harness.Server.State.PlayersByShortId[player.Install.ShortId].Install;
            Assert.True(harness.RunUntil(() => member.GuildId == GameInstalls.Current.GuildId));
            // One more frame after the accept, so anything the reply triggers later still runs
            // before the log is checked.
            Engine.RunFrame(0.1f);
            Assert.Empty(harness.Log);
        }

        [Fact]
        public void AnApplicantAcceptedByAnotherPlayersLeaderSeesItsNewGuildWithoutLoggingInAgain()
        {
            using var harness = ClientHarness.Boot();
            RawPlayer leader = harness.AddRawPlayer();
            // Here the leader is the raw player and the client is the applicant. This is the
            // reverse of the other tests.
            leader.Send(new GuildRequest(GuildRequestType.Create) { GuildName = "Graveyard Shift" });
            string guildId = leader.Receive(BmMessageType.GuildResponse).GuildResponse.ClientGuild.Id;
            GuildManager guilds = harness.Context.GuildManager;
            bool asked = false;
            guilds.OnJoin += (success, error) => asked = success;
            guilds.Join(guildId);
            Assert.True(harness.RunUntil(() => asked));
            // After a successful join request the client still sits in the NPC guild, because a
            // request alone does not change membership.
            Assert.True(guilds.GetPlayerGuild().IsNpcGuild());

            leader.Send(new PlayerDataRequest { PlayerDataRequestType = PlayerDataRequestType.GetGuildMessages });
            // The leader's guild messages hold exactly one entry, the client's join request. Its
            // Id is what AcceptJoinRequest needs.
            PlayerMessage request = leader.Receive(BmMessageType.PlayerDataResponse).PlayerDataResponse.PlayerData.PlayerMessages.Single();
            leader.Send(new GuildRequest(GuildRequestType.AcceptJoinRequest) { JoinRequestMessageId = request.Id });
            Assert.True(leader.Receive(BmMessageType.GuildResponse).GuildResponse.Success);
            // The client learns of its new GuildId from the server while it stays connected. It
            // never logs in again in this test.
            Assert.True(harness.RunUntil(() => GameInstalls.Current.GuildId == guildId));
            Assert.Equal("Graveyard Shift", guilds.GetPlayerGuild().Name);
            Assert.Empty(harness.Log);
        }

        [Fact]
        public void AMemberIsPromotedDemotedAndRemovedFromItsRowAndTheLastToLeaveEndsTheGuild()
        {
            using var harness = ClientHarness.Boot();
            (ClientGuild guild, RawPlayer player) = GuildWithMember(harness, "Day Shift");
            var tab = Wire(Make<GuildMembersTabController>("Members"), engineOnly: true);
            Set(tab, "itemPrefab", Wire(Make<GuildMembersItemDisplay>("Member", tab), engineOnly: true));
            tab.gameObject.SetActive(true);
            tab.Activate();
            var rows = Get<List<GuildMembersItemDisplay>>(tab, "items");
            // Two rows means the leader plus the member that GuildWithMember added.
            Assert.True(harness.RunUntil(() => rows.Count == 2));
            GuildMembersItemDisplay row = rows.Single(r => r.GameInstall.ShortId == player.Install.ShortId);
            GameInstall member = harness.Server.State.PlayersByShortId[player.Install.ShortId].Install;

            Click(rows.Single(r => r != row), "selectButton");
            // The leader's own row, once selected, shows no promote, demote or kick button.
            Assert.Equal((false, false, false), RankButtons(rows.Single(r => r != row)));
            Click(row, "selectButton");
            // A Member's row shows promote and kick but not demote.
            Assert.Equal((true, false, true), RankButtons(row));
            Click(row, "promoteButton");
            Assert.True(harness.RunUntil(() => row.GameInstall.GuildRank == GuildRank.Officer));
            // The rank is checked both on the row's GameInstall and on the server's GameInstall
            // for the player.
            Assert.Equal(GuildRank.Officer, member.GuildRank);
            // The row is selected again after the promotion so its buttons reflect the new Officer
            // rank. An Officer's row shows demote and kick but not promote.
            row.Select(true);
            Assert.Equal((false, true, true), RankButtons(row));
            Click(row, "demoteButton");
            Assert.True(harness.RunUntil(() => row.GameInstall.GuildRank == GuildRank.Member));
            Assert.Equal(GuildRank.Member, member.GuildRank);

            Click(row, "KickButton");
            Assert.True(harness.RunUntil(() => rows.Count == 1));
            // After the kick, the server puts the member back into the NPC guild, and the row
            // disappears from the tab.
            Assert.Equal(GameServer.Server.NpcGuildId, member.GuildId);

            GuildManager guilds = harness.Context.GuildManager;
            bool left = false;
            guilds.OnLeave += (success, error) => left = success;
            guilds.Leave();
            Assert.True(harness.RunUntil(() => left));
            Assert.True(guilds.GetPlayerGuild().IsNpcGuild());
            // The leader is the last member left, so leaving removes the guild from the server's
            // Guilds entirely. The client then falls back to the NPC guild.
            Assert.DoesNotContain(guild.Id, harness.Server.State.Guilds.Keys);
            Assert.Empty(harness.Log);
        }

        [Fact]
        public void TheCampusBuysTheConferenceTableFirstFromGuildFundsAndTheServerRefusesWhatTheyCannotPay()
        {
            using var harness = ClientHarness.Boot();
            GuildFurnitureUpgradeController campus = FurnitureScreen(harness);
            Click(Piece(campus, GuildHqFurnitureType.Plant), "Button");
            // In the NPC guild, any furniture click shows this error. That screen is destroyed and
            // a new one is built once the player has a guild.
            Assert.Equal("CAN'T BUY IN NPC GUILD", Get<Text>(campus, "ErrorMessageText").text);
            UnityEngine.Object.Destroy(campus.gameObject);

            GuildManager guilds = harness.Context.GuildManager;
            guilds.Create("Swing Shift", string.Empty);
            // Creating a guild gives it a GuildFunds item. Waiting for that item means the funds
            // are known before the screen reads them.
            Assert.True(harness.RunUntil(() => guilds.GetPlayerGuildItem(ItemType.GuildFunds) != null));
            campus = FurnitureScreen(harness);
            var error = Get<Text>(campus, "ErrorMessageText");
            var upgrade = Get<Button>(campus, "UpgradeButton");
            // The screen formats funds with thousands separators, but the cost on the upgrade
            // button is unformatted ("100000").
            Assert.Equal("100,000", Get<Text>(campus, "GuildFundsText").text);
            Click(Piece(campus, GuildHqFurnitureType.Plant), "Button");
            // The Plant cannot be upgraded before the ConferenceTable. The error shows and the
            // upgrade button stays disabled.
            Assert.Equal(("UPGRADE CONFERENCE TABLE FIRST!", false), (error.text, upgrade.interactable));
            Click(Piece(campus, GuildHqFurnitureType.ConferenceTable), "Button");
            Assert.Equal((false, true, "100000"), (error.gameObject.activeSelf, upgrade.interactable, upgrade.transform.Find("CostText").GetComponent<Text>().text));

            Click(campus, "UpgradeButton");
            Assert.True(harness.RunUntil(() => Piece(campus, GuildHqFurnitureType.ConferenceTable).HqFurniture.Level == 1));
            // The first table upgrade spends the whole 100,000. The screen then shows level 1 with
            // an insufficient-funds error, and GuildHqLevel becomes 2, matching the HQ data test.
            Assert.Equal(("LEVEL 1", "INSUFFICIENT GUILD FUNDS", false), (Get<Text>(campus, "UpgradeLevelText").text, error.text, upgrade.interactable));
            Assert.Equal("0", Get<Text>(campus, "GuildFundsText").text);
            Assert.Equal(2, guilds.PlayerGuildHqData.GuildHqLevel);

            GuildHqResponse refused = null;
            guilds.OnGuildHq += response => refused = response;
            // The Plant upgrade is sent through GuildManager directly, bypassing the disabled
            // button. The server replies NotEnoughGuildFunds and the Plant stays at level 0.
            guilds.GuildHqFurnitureUpgrade(Piece(campus, GuildHqFurnitureType.Plant).HqFurniture);
            Assert.True(harness.RunUntil(() => refused != null));
            Assert.Equal((GuildHqResponseType.NotEnoughGuildFunds, 0), (refused.GuildHqResponseType, guilds.PlayerGuildHqData.GetFurnitureLevel(GuildHqFurnitureType.Plant)));
            Assert.Empty(harness.Log);
        }

        [Fact]
        public void TheMembersShopSellsAnItemForSalaryAndTheServerRefusesWhatItCannotPay()
        {
            using var harness = ClientHarness.Boot();
            GameServer.Player me = harness.Server.State.Players[GameInstalls.Current.Id];
            lock (harness.Server.State)
            {
                // The 6000 salary is written into the server's items under the State lock.
                // GetPlayerData then pulls it to the client, and the wait below ends once the
                // client sees the full amount.
                me.Data.Items.Add(new Item(ItemType.GuildSalary, me.Install.Id, 6000, ItemAvailability.Available, null));
            }

            PlayerDataManager playerData = harness.Context.PlayerDataManager;
            playerData.GetPlayerData();
            Assert.True(harness.RunUntil(() => playerData.GetItemQuantity(ItemType.GuildSalary) == 6000));
            // The card art the Start scene's DynamicUI holds: a gem and a background a colour, the
            // large and small outlines.
            MyCardDisplaySpritePicker art = DynamicUI.Instance.CardDisplaySpritePicker;
            // There is one container for every BmType, so a lookup by any colour finds an entry.
            // The same array serves as both gem and background sprites.
            var colours = Enum.GetValues(typeof(BmType)).Cast<BmType>().Select(c => new BmTypeSpriteContainer { bmType = c }).ToArray();
            Set(Set(art, "GemSprites", colours), "BackgroundsSprites", colours);
            // Set returns its target, so the two outline arrays go on with chained calls.
            Set(Set(art, "CardOutlineSprites", new Sprite[2]), "GuildCardOutlineSprites", new Sprite[2]);
            var shop = Wire(Make<GuildMembersShopController>("MembersShop"), engineOnly: true);
            var item = Wire(Make<GuildMemberShopItemDisplay>("ShopItem", shop), engineOnly: true);
            var card = Wire(Make<MyCardDisplay>("Card", item), engineOnly: true);
            card.CardStatsDisplay = Wire(Make<MyCardStatsDisplay>("Stats", card), engineOnly: true);
            card.CardStatsDisplay.gameObject.SetActive(true);
            card.gameObject.SetActive(true);
            // The card stats display gets a LevelTitleText child, and the card is active before it
            // is set as the item's display.
            new GameObject("LevelTitleText").transform.SetParent(card.CardStatsDisplay.transform, false);
            Set(item, "CardDisplay", card);
            Set(shop, "GuildMembersShopItemPrefab", item);
            shop.gameObject.SetActive(true);
            // There is one offer per entry in GuildMemberShop, keyed by its ShopItem Identifier.
            var offers = shop.GetComponentsInChildren<GuildMemberShopItemDisplay>().ToDictionary(o => Get<ShopItem>(o, "ShopItem").Identifier);
            Assert.Equal(ShopDataGuild.GuildMemberShop.Count, offers.Count);
            // With 6000 salary the Medal and Plaque can be bought but the SummonTicket cannot.
            Assert.Equal((true, true, false), (Get<Button>(offers["Medal"], "BuyButton").interactable, Get<Button>(offers["Plaque"], "BuyButton").interactable,
                Get<Button>(offers["SummonTicket"], "BuyButton").interactable));
            Assert.True(harness.RunUntil(() => Get<Text>(shop, "GuildLevelText").text == "0"));

            Click(offers["Medal"], "BuyButton");
            // A buy first asks for confirmation, naming the price of 4000 salary. After OK, the
            // salary shown drops to 6000 − 4000 = 2,000 and the Medal count becomes 1.
            Assert.Equal("Buy Medal for 4000 Salary?", Popup("Message").text);
            Click(Popup("OK"), "Button");
            Assert.True(harness.RunUntil(() => Get<Text>(shop, "SalaryText").text == "2,000"));
            Assert.Equal("You bought 1 Medal!", Popup("Message").text);
            Assert.Equal(1, playerData.GetItemQuantity(ItemType.Medal));

            Click(Popup("OK"), "Button");
            // The success popup is closed, and the test waits for it to go, so the Plaque step
            // starts with no popup present.
            Assert.True(harness.RunUntil(() => PopupManager.Instance.transform.Find("Popup") == null));
            Click(offers["Plaque"], "BuyButton");
            Click(Popup("OK"), "Button");
            // The Plaque purchase ends with the loading panel hidden, no success popup and the
            // salary still 2000. The server refused it and took nothing.
            Assert.True(harness.RunUntil(() => !Get<GameObject>(shop, "LoadingPanel").activeSelf));
            Assert.Null(PopupManager.Instance.transform.Find("Popup"));
            Assert.Equal(2000, playerData.GetItemQuantity(ItemType.GuildSalary));
            Assert.Empty(harness.Log);
        }

        [Fact]
        public void TheWarRoomShowsTheRivalGuildsAndTheMembersWhoStandForTheGuild()
        {
            using var harness = ClientHarness.Boot();
            RawPlayer rival = harness.AddRawPlayer();
            // The rival guild is created before the home guild. The rankings below list the rival
            // at rank 1 and the home guild at rank 2.
            rival.Send(new GuildRequest(GuildRequestType.Create) { GuildName = "Rival Shift" });
            rival.Receive(BmMessageType.GuildResponse);
            (ClientGuild guild, RawPlayer player) = GuildWithMember(harness, "Home Shift");
            // RefreshBattlesInterval is set to 60 before activation.
            var war = Set(Wire(Make<GuildWarActiveController>("GuildWarActive"), engineOnly: true), "RefreshBattlesInterval", 60f);
            Set(war, "GuildWarRivalItemPrefab", Wire(Make<GuildWarRivalItem>("Rival", war), engineOnly: true));
            var tickets = Wire(Make<GuildBattleTicketController>("Tickets", war), engineOnly: true);
            Get<GameObject>(tickets, "BattleTicketItemPrefab").AddComponent<Image>();
            tickets.gameObject.SetActive(true);
            var representatives = Make<GuildRepresentativesController>("Representatives", war);
            var representative = Make<Transform>("Representative", representatives);
            new GameObject("NicknameText").AddComponent<Text>().transform.SetParent(representative, false);
            new GameObject("AvatarImage").AddComponent<Image>().transform.SetParent(Make<Transform>("AvatarMask", representative), false);
            // Representative rows are cloned from this template. NicknameText and AvatarImage sit
            // inside it, AvatarImage under an AvatarMask.
            Set(representatives, "RepresentativeItemPrefab", representative.gameObject);
            representatives.gameObject.SetActive(true);
            Set(Set(war, "RepresentativesController", representatives), "BattleTicketController", tickets);

            war.gameObject.SetActive(true);
            var standing = Get<List<GameObject>>(representatives, "Representatives");
            // One representative is listed: the member, checked below by nickname.
            Assert.True(harness.RunUntil(() => standing.Count == 1));
            Assert.Equal(player.Install.Nickname, standing[0].transform.Find("NicknameText").GetComponent<Text>().text);
            GuildWarRivalItem rivalRow = war.GetComponentsInChildren<GuildWarRivalItem>().Single();
            // The rival's name is shown in upper case, and its rank text starts with a space.
            Assert.Equal(("RIVAL SHIFT", " Rank 1"), (Get<Text>(rivalRow, "guildNameText").text, Get<Text>(rivalRow, "rankText").text));
            Assert.Equal("RANK 2", Get<Text>(war, "GuildRank").text);
            Assert.Empty(harness.Log);
        }

        [Fact]
        public void RankingsAndSeasonRewardsShowTheGuildsPlaceAndTheWarWindowsOpenTwiceADay()
        {
            using var harness = ClientHarness.Boot();
            GuildWithMember(harness, "Graveyard Shift");
            var rankings = Wire(Make<GuildRankingsController>("Rankings"), engineOnly: true);
            var tickets = Wire(Make<GuildBattleTicketController>("Tickets", rankings), engineOnly: true);
            Get<GameObject>(tickets, "BattleTicketItemPrefab").AddComponent<Image>();
            Set(rankings, "BattleTicketController", tickets);
            // Both row prefabs get Index, Guild, Points and Selected children. Each rankings row
            // is built from them.
            foreach (string row in new[] { "LeaderboardRowPrefab", "RankingsRowPrefab" })
            {
                foreach (string child in new[] { "Index", "Guild", "Points", "Selected" })
                {
                    new GameObject(child).AddComponent<Text>().transform.SetParent(Get<Transform>(rankings, row), false);
                }
            }

            var rewards = Wire(Make<GuildSeasonRewardsController>("SeasonRewards"), engineOnly: true);
            Set(rewards, "BattleTicketController", tickets);
            // Each tuple is a rank range plus a reward quantity: rank 1 alone earns 500, ranks 2
            // to 10 earn 100.
            Set(rewards, "RewardItemContainers", new[] { (1, 1, 500), (2, 10, 100) }.Select(tier => new GuildSeasonRewardsController.RewardItemContainer
            {
                DoubleRange = new DoubleRange(tier.Item1, tier.Item2),
                RewardItem = Set(Wire(Make<GuildSeasonRewardItem>("Tier", rewards), engineOnly: true), "RewardQuantity", tier.Item3)
            }).ToArray());
            Get<GuildSeasonRewardsController.RewardItemContainer[]>(rewards, "RewardItemContainers").ToList().ForEach(tier => tier.RewardItem.gameObject.SetActive(true));
            // The clock is replaced only inside try, and finally restores the default, so later
            // tests run on the real clock.
            try
            {
                // At 14:10 UTC the war window has 20 minutes left, shown as minutes : seconds ("20
                // : 00"). The season ends 6 days, 9 hours and 50 minutes later, at a midnight.
                MeldaRa.TimeProvider.Current = new FixedTime { Now = new DateTimeOffset(2030, 1, 7, 14, 10, 0, TimeSpan.Zero) };
                tickets.gameObject.SetActive(true);
                rankings.gameObject.SetActive(true);
                rewards.gameObject.SetActive(true);
                Assert.True(harness.RunUntil(() => !Get<GameObject>(rankings, "LoadingPanel").activeSelf));
                Transform leader = Get<List<GameObject>>(rankings, "Leaderboards").Single().transform;
                // The only guild on the leaderboard is the player's own, listed first with
                // Selected shown. The reward screen gives rank 1 and the 500 of the first tier.
                Assert.Equal(("1", "Graveyard Shift", true), (leader.Find("Index").GetComponent<Text>().text, leader.Find("Guild").GetComponent<Text>().text, leader.Find("Selected").gameObject.activeSelf));
                Assert.Equal(("RANK 1", "500"), (Get<Text>(rewards, "GuildRank").text, Get<Text>(rewards, "CurrentRewardText").text));
                // The ticket bar shows Defaults.MaxTicketQuantity tickets.
                Assert.Equal(Defaults.MaxTicketQuantity, Get<List<GameObject>>(tickets, "Tickets").Count);
                Assert.Equal("20 : 00", Get<Text>(rankings, "SeasonTimeLeftText").text);
                Assert.Equal("06d 09h 50m", Get<Text>(rewards, "SeasonEndsInText").text);

                MeldaRa.TimeProvider.Current = new FixedTime { Now = new DateTimeOffset(2030, 1, 7, 14, 30, 0, TimeSpan.Zero) };
                Engine.RunFrame(0.1f);
                // At exactly 14:30 the window has closed, so the countdown text is hidden.
                Assert.False(Get<Text>(rankings, "SeasonTimeLeftText").gameObject.activeSelf);
                MeldaRa.TimeProvider.Current = new FixedTime { Now = new DateTimeOffset(2030, 1, 7, 20, 29, 59, TimeSpan.Zero) };
                Engine.RunFrame(0.1f);
                // At 20:29:59 the second window has one second left, shown as "00 : 01". So the
                // windows close at 14:30 and 20:30.
                Assert.Equal("00 : 01", Get<Text>(rankings, "SeasonTimeLeftText").text);
            }
            finally
            {
                MeldaRa.TimeProvider.ResetToDefault();
            }

            Assert.Empty(harness.Log);
        }

        // Helpers: a guild with a member, the campus.

        /// <summary>
        /// The client's player leads a new guild; a raw player asks to join it and is accepted.
        /// </summary>
        private static (ClientGuild, RawPlayer) GuildWithMember(ClientHarness harness, string name)
        {
            GuildManager guilds = harness.Context.GuildManager;
            bool done = false;
            guilds.OnCreate += (success, error) => done = success;
            guilds.Create(name, string.Empty);
            Assert.True(harness.RunUntil(() => done));
            ClientGuild guild = guilds.GetPlayerGuild();
            RawPlayer player = harness.AddRawPlayer();
            player.Send(new GuildRequest(GuildRequestType.JoinRequest) { GuildId = guild.Id });
            player.Receive(BmMessageType.GuildResponse);
            List<PlayerMessage> asking = null;
            // The applications come straight from ServerWrapper rather than from a screen. The
            // single pending message is then accepted by its Id.
            ServerWrapper.Instance.GuildManagerWrapper.GetGuildApplications(guild.Id, (messages, installs) => asking = messages.ToList());
            Assert.True(harness.RunUntil(() => asking != null));
            done = false;
            guilds.OnAcceptJoin += (success, error) => done = success;
            guilds.AcceptJoin(asking.Single().Id);
            Assert.True(harness.RunUntil(() => done));
            return (guild, player);
        }

        /// <summary>
        /// A part (text or button) of the popup shown.
        /// </summary>
        /// <summary>
        /// The members' applications tab, shown and activated; its rows as it lists them.
        /// </summary>
        private static List<GuildApplicationsItemDisplay> ApplicationsTab()
        {
            // The item prefab is created with Engine.CreatePrefab and the tab is activated. The
            // returned list is the tab's own items, so it fills in as frames run.
            var applications = Wire(Make<GuildApplicationsTabController>("Applications"), engineOnly: true);
            Set(applications, "itemPrefab", Wire(Engine.CreatePrefab("Application").AddComponent<GuildApplicationsItemDisplay>(), engineOnly: true));
            applications.gameObject.SetActive(true);
            applications.Activate();
            return Get<List<GuildApplicationsItemDisplay>>(applications, "items");
        }

        /// <summary>
        /// This looks up the child named Popup under PopupManager and returns the Text on one of
        /// its parts. Click can then press the Button on that same object.
        /// </summary>
        private static Text Popup(string part)
        {
            return PopupManager.Instance.transform.Find("Popup").Find(part).GetComponent<Text>();
        }

        /// <summary>
        /// The tuple says whether the promote, demote and kick buttons are shown, in that order.
        /// </summary>
        private static (bool, bool, bool) RankButtons(GuildMembersItemDisplay row)
        {
            return (Get<Button>(row, "promoteButton").gameObject.activeSelf, Get<Button>(row, "demoteButton").gameObject.activeSelf,
                Get<Button>(row, "KickButton").gameObject.activeSelf);
        }

        /// <summary>
        /// The furniture screen with a conference table and a plant, once it shows the guild's
        /// headquarters.
        /// </summary>
        private static GuildFurnitureUpgradeController FurnitureScreen(ClientHarness harness)
        {
            // The upgrade button gets CostText, UpgradeText and BuyText children and an Image. The
            // level-up effect gets a Furniture_Levelup text.
            var campus = Wire(Make<GuildFurnitureUpgradeController>("Campus"), engineOnly: true);
            foreach (string text in new[] { "CostText", "UpgradeText", "BuyText" })
            {
                new GameObject(text).AddComponent<Text>().transform.SetParent(Get<Button>(campus, "UpgradeButton").transform, false);
            }

            Get<Button>(campus, "UpgradeButton").gameObject.AddComponent<Image>();

            new GameObject("Furniture_Levelup").AddComponent<Text>().transform.SetParent(Get<GameObject>(campus, "GuildFurnitureLevelUpEffect").transform, false);
            // Only the ConferenceTable and the Plant are placed. Each sits under a holder named
            // after its type, with an Indicator child, and is marked IsCurrentlyInGame.
            foreach (GuildHqFurnitureType type in new[] { GuildHqFurnitureType.ConferenceTable, GuildHqFurnitureType.Plant })
            {
                var place = new GameObject(type.ToString());
                place.transform.SetParent(Get<Transform>(campus, "FurnitureParent"), false);
                new GameObject("Indicator").transform.SetParent(place.transform, false);
                var piece = Make<GuildFurniture>("Piece", place.transform);
                piece.gameObject.AddComponent<Image>();
                piece.gameObject.AddComponent<Button>();
                piece.gameObject.AddComponent<Outline>();
                piece.GuildHqFurnitureType = type;
                piece.IsCurrentlyInGame = true;
                piece.gameObject.SetActive(true);
            }

            campus.gameObject.SetActive(true);
            // The screen has taken in the HQ data once the Plant has been given its HqFurniture.
            Assert.True(harness.RunUntil(() => Piece(campus, GuildHqFurnitureType.Plant).HqFurniture != null));
            return campus;
        }

        private static GuildFurniture Piece(GuildFurnitureUpgradeController campus, GuildHqFurnitureType type)
        {
            // Single throws unless the screen holds exactly one piece of this type. Only the
            // ConferenceTable and the Plant are built.
            return Get<List<GuildFurniture>>(campus, "AllGuildFurniture").Single(f => f.GuildHqFurnitureType == type);
        }

        private sealed class FixedTime : MeldaRa.TimeProvider
        {
            public DateTimeOffset Now;

            /// <summary>
            /// UtcNow always returns the fixed Now, so the clock stands still until Now is
            /// replaced.
            /// </summary>
            public override DateTimeOffset UtcNow => Now;
        }

        private static void Click(object target, string button)
        {
            // "Button" means the target itself carries the Button. Any other name is read off the
            // target with Get.
            Press(button == "Button" ? ((Component)target).GetComponent<Button>() : Get<Button>(target, button));
        }
    }
}
