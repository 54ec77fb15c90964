/*
 * Drives the screens and managers reached from Home end to end. Each test boots a ClientHarness
 * and builds a screen's objects by hand with the SceneObjects helpers. It then acts through button
 * presses or direct manager calls, and polls harness.RunUntil until the server round trip shows in
 * the UI or in the server's own player record. Many tests also check that a second request is
 * refused or leaves the balance unchanged: a reward collected twice, a friend requested twice, a
 * battle started with no ticket. Most end by asserting that harness.Log stayed empty. The private
 * helpers at the bottom find children by name, mark row templates inactive and read the rendered
 * rows back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalnoVex.Iap;
using MeldaRa;
using MeldaRa.ClientModels;
using MeldaRa.Ecs;
using MeldaRa.GameMessages;
using MeldaRa.Quests;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static GalnoVex.Tests.SceneObjects;

namespace GalnoVex.Tests
{
    /// <summary>
    /// The screens reached from Home (tasks, story quests, friends, chat, settings) and the
    /// managers they use, on a booted client against the stand-in server.
    /// </summary>
    public class HomeTests
    {
        /// <summary>
        /// Three checks in turn: the starter objective is stepped by the guild hub, its reward is
        /// collected through the missions screen, and a second collect request for the same
        /// objective entity leaves the gem count unchanged.
        /// </summary>
        [Fact]
        public void TheGuildHubCompletesTheFirstStarterMissionWhoseRewardIsCollectedOnce()
        {
            using var harness = ClientHarness.Boot();
            var entities = harness.Context.EntityManager;
            // The objective system lives in the install's shared entity pool, so the pool must
            // exist before next() can be called; RunUntil returns false if it never appears, which
            // fails the assert.
            Assert.True(harness.RunUntil(() => entities.HasSharedEntityPool(GameInstalls.Current.Id)));
            Art();
            // A lambda rather than a stored entity, so each call re-reads the pool and sees
            // whichever objective is current after a step.
            Func<SharedEntity> next = () => entities.GetSystemPool(GameInstalls.Current.Id).NewPlayerObjectiveSystem.GetNextObjective();
            SharedEntity first = next();
            // The guild hub steps the objective that points at it when it starts.
            var hub = Build<ControlHubGuildsController>();
            // Added before Wake, so the component is already on the members button when the
            // controller starts.
            Get<Button>(hub, "membersButton").gameObject.AddComponent<CanvasGroup>();
            Wake(hub);
            // Compared by Id, so the step counts only when a different objective becomes next, not
            // when the same one is re-fetched.
            Assert.True(harness.RunUntil(() => next().Id != first.Id));
            // Read after the hub step but before collecting, so the difference checked below is
            // the mission reward alone.
            int gems = harness.Context.PlayerDataManager.GetItemQuantity(ItemType.Gems);

            var missions = Build<StarterMissionsController>();
            Wake(missions);
            // Mission #001 is the objective the hub just completed, so its collect button is
            // enabled.
            Assert.Equal("Starter Mission #001", Get<Text>(missions, "TitleText").text);
            Assert.Equal("Visit your guild", Get<Text>(missions, "DescriptionText").text);
            Assert.True(Get<Button>(missions, "CollectButton").interactable);
            Press(Get<Button>(missions, "CollectButton"));
            // The title moving on to #002 is the sign that the collect round trip has finished.
            Assert.True(harness.RunUntil(() => Get<Text>(missions, "TitleText").text == "Starter Mission #002"));
            Assert.Equal(gems + 20, harness.Context.PlayerDataManager.GetItemQuantity(ItemType.Gems));
            Assert.False(Get<Button>(missions, "CollectButton").interactable);

            EntityActionRequest again = null;
            // Any answer to the repeated request sets again, whatever its outcome, so the wait
            // below cannot hang on a refusal.
            entities.OnEntityAction += (request, entity, owner) => again = request;
            // Sent straight to first.Id, the objective already collected through the button,
            // bypassing the missions screen.
            entities.RequestEntityAction(new EntityActionRequest(EntityActionType.CollectItemReward, typeof(NewPlayerObjectiveSystem)), first.Id, GameInstalls.Current.Id);
            Assert.True(harness.RunUntil(() => again != null));
            // Checked on the server's record and only for Available gems, so a second payout would
            // show as gems + 40 here.
            Assert.Equal(gems + 20, Player(harness).Data.Items.Single(i => i.ItemType == ItemType.Gems && i.ItemAvailability == ItemAvailability.Available).Quantity);
            Assert.Empty(harness.Log);
        }

        [Fact]
        public void ADailyTaskIsFinishedByPlayingTheStoryBattleAndItsRewardCollectedOnce()
        {
            using var harness = ClientHarness.Boot();
            // As two story battles played earlier today would leave it.
            Player(harness).Data.PlayerQuests.FindById("DailyPlayStoryBattles3").PlayGameObjectives.Single().CurrentQuantity = 2;
            TasksDailyTabController tab = DailyTasks(out Transform list);
            tab.Activate();
            // Activate loads the tasks; the wait is for exactly one row, the only listed daily
            // task.
            Assert.True(harness.RunUntil(() => Rows<TaskItem>(list).Length == 1));
            Assert.Equal("0/1", Text(Rows<TaskItem>(list)[0], "ProgressText"));
            BattleTests.JoinStoryBattle(harness);
            GameEndResponse end = null;
            int windows = 0;
            harness.Context.ServerGameEvents.onGameEnd += response => end = response;
            harness.Context.TurnStateHandler.OnStartSwapWindow += () => windows++;
            // At most 40 moves. windows counts swap windows opened since subscribing, so after
            // move m the turn has come back once windows exceeds m. For example, move 0 waits for
            // the first window.
            for (int move = 0; end == null && move < 40; move++)
            {
                // RequestSwap must accept each swap; makesRun asks BattleTests.Swap for a move
                // that forms a run.
                Assert.True(harness.Context.ServerGameApi.RequestSwap(BattleTests.Swap(harness.Context.ClientGame.GetMainPlayerBoard(), makesRun: true)));
                Assert.True(harness.RunUntil(() => end != null || windows > move));
            }

            // Activated again so the list is reloaded with the progress the battle made.
            tab.Activate();
            // RewardAvailabile turning true is what marks the reload as done, since the row count
            // stays at 1 throughout.
            Assert.True(harness.RunUntil(() => Rows<TaskItem>(list).Length == 1 && Rows<TaskItem>(list)[0].QuestDisplay.RewardAvailabile()));
            TaskItem row = Rows<TaskItem>(list)[0];
            Assert.Equal("Play 3 story battles", Text(row, "NameText"));
            Assert.Equal("1/1", Text(row, "ProgressText"));
            Assert.True(row.GetComponentInChildren<Button>().interactable);
            // Only the suffix is fixed, as the remaining time depends on when the test runs.
            Assert.EndsWith(" left", tab.GetComponentsInChildren<Text>().First(t => t.name == "TimeLeft").text);
            // Taken from the server's Available gold before the press, to compare with the
            // client's count after it.
            int gold = Player(harness).Data.Items.Single(i => i.ItemType == ItemType.Gold && i.ItemAvailability == ItemAvailability.Available).Quantity;
            Press(row.GetComponentInChildren<Button>());
            // A collected task drops out of the list, and gold rises by exactly 10000 in the same
            // wait.
            Assert.True(harness.RunUntil(() => Rows<TaskItem>(list).Length == 0 && harness.Context.PlayerDataManager.GetItemQuantity(ItemType.Gold) == gold + 10000));
            Assert.False(tab.CollectingRewardPanel.activeSelf);

            // A second collect for the same quest, through QuestManager rather than the row, must
            // come back with Success false.
            QuestResponse again = null;
            harness.Context.QuestManager.onRewardCollected += response => again = response;
            harness.Context.QuestManager.CollectTaskReward("DailyPlayStoryBattles3");
            Assert.True(harness.RunUntil(() => again != null));
            Assert.False(again.Success);
            Assert.Empty(harness.Log);
        }

        [Fact]
        public void TheHomeNewsBannerShowsTheServedNewsOfThisVersion()
        {
            using var harness = ClientHarness.Boot();
            // Waits until exactly one news item is served before the controller exists, so it sees
            // the full list when it starts.
            Assert.True(harness.RunUntil(() => NewsDataManager.Instance.SortedNewsItems().Count == 1));
            var news = Make<HomeNewsController>("HomeNews");
            Set(news, "leftArrowButton", Child<Button>(news, "Left"));
            Set(news, "rightArrowButton", Child<Button>(news, "Right"));
            Set(news, "newsBlipsTransform", Child<RectTransform>(news, "Blips").transform);
            // The blip template is a child of news, wired before news is activated so clones come
            // from a ready template.
            var blip = Template<HomeNewsBlipController>(news.transform, "Blip");
            Set(blip, "button", Child<Image>(blip, "Button").gameObject.AddComponent<Button>());
            // Named so the selected blip can be told apart by sprite name in the final check.
            Set(blip, "onSprite", new Sprite { name = "On" });
            Set(news, "newsBlipItemPrefab", blip);
            var banner = Child<NewsOverviewItemDisplayController>(news, "Banner");
            Set(banner, "Button", Child<Button>(banner, "Button"));
            Set(banner, "BannerImage", Child<Image>(banner, "BannerImage"));
            Set(banner, "HeaderText", Child<Text>(banner, "HeaderText"));
            Set(news, "NewsItemDisplayController", banner);
            // Activated only after every field is set, so the controller starts with all
            // references in place.
            news.gameObject.SetActive(true);

            Assert.True(harness.RunUntil(() => Text(banner, "HeaderText") == "Welcome to the office"));
            // One served item gives one blip, and that blip carries the On sprite because its item
            // is the one shown.
            Assert.Equal("On", Assert.Single(Rows<HomeNewsBlipController>(Child(news, "Blips").transform)).GetComponentInChildren<Image>().sprite.name);
            Assert.Empty(harness.Log);
        }

        [Fact]
        public void TheStoryTabOrdersChaptersZonesAndBattlesAndOpensTheBattleOnceTheStoryIsConfirmed()
        {
            using var harness = ClientHarness.Boot();
            var storyPrefabs = Make<StoryPrefabs>("StoryPrefabs");
            // The only story prefab, for objective B1-C1-Z1-1; its EncounterName becomes the first
            // battle row's name.
            var story = Engine.CreatePrefab("B1-C1-Z1-1").AddComponent<StoryController>();
            story.EncounterName = "The Interview";
            storyPrefabs.Prefabs = new List<StoryController> { story };
            storyPrefabs.gameObject.SetActive(true);

            var tab = Make<QuestStoryTabController>("QuestStory");
            Set(tab, "ZonesLoadingGo", Child<RectTransform>(tab, "Loading").gameObject);
            Set(tab, "ChapterText", Child<Text>(tab, "Chapter"));
            Set(tab, "NextChapterButton", Child<Button>(tab, "Next"));
            Set(tab, "PreviousChapterButton", Child<Button>(tab, "Previous"));
            Transform zones = Child<RectTransform>(tab, "Zones");
            var zone = Template<QuestsZoneItem>(zones, "Zone", "NameText", "DescriptionText");
            Set(zone, "CanvasGroup", zone.gameObject.AddComponent<CanvasGroup>());
            Set(zone, "Button", Child<Button>(zone, "Button"));
            Set(zone, "FancyImage", Child<Image>(zone, "Fancy"));
            Set(zone, "NewImage", Child<Image>(zone, "New"));
            // A single zone sprite is enough for every zone row to receive one.
            Set(zone, "ZoneSprites", new[] { new Sprite() });
            Set(tab, "ZoneItemPrefab", zone);
            var panel = Child<QuestsBattlePanel>(tab, "BattlePanel");
            // Stays hidden until a zone is pressed.
            panel.gameObject.SetActive(false);
            Set(panel, "TitleText", Child<Text>(panel, "Title"));
            Set(panel, "CloseButton", Child<Button>(panel, "Close"));
            var battle = Template<QuestsBattleItem>(Child<RectTransform>(panel, "Battles"), "Battle", "NameText");
            Set(battle, "CanvasGroup", battle.gameObject.AddComponent<CanvasGroup>());
            Set(battle, "Button", Child<Button>(battle, "Button"));
            Set(battle, "NewImage", Child<Image>(battle, "New"));
            Set(battle, "IconImage", Child<Image>(battle, "Icon"));
            // The sprite names are what Battles() reports, to tell a story row (Book) from a
            // battle row (Battle).
            Set(battle, "BookSprite", new Sprite { name = "Book" });
            Set(battle, "BattleSprite", new Sprite { name = "Battle" });
            Set(panel, "ItemPrefab", battle);
            Set(tab, "BattlePanel", panel);
            tab.gameObject.SetActive(true);

            tab.Activate();
            // Every chapter shows ten zone rows, so the count is the sign that the load has
            // finished.
            Assert.True(harness.RunUntil(() => Rows<QuestsZoneItem>(zones).Length == 10));
            // The last open chapter is shown: one without content counts as complete and opens the
            // next, so with content only in chapter 1 that is chapter 10; Previous pages back.
            Assert.Equal("CHAPTER 10", Text(tab, "Chapter"));
            // Next is hidden because chapter 10 is the last one open.
            Assert.False(Child(tab, "Next").activeSelf);
            // Nine presses of Previous page from chapter 10 back to chapter 1.
            void FirstChapter()
            {
                for (int i = 0; i < 9; i++)
                {
                    Child(tab, "Previous").GetComponent<Button>().onClick.Invoke();
                }
            }

            FirstChapter();
            Assert.Equal("CHAPTER 1", Text(tab, "Chapter"));
            Assert.True(Child(tab, "Next").activeSelf);
            Assert.False(Child(tab, "Previous").activeSelf);
            Assert.True(harness.RunUntil(() => Rows<QuestsZoneItem>(zones).Length == 10));
            QuestsZoneItem[] shown = Rows<QuestsZoneItem>(zones);
            // Only zone 1-1 is open in chapter 1; the next zone stays hidden as ??? and is not
            // Available.
            Assert.Equal(new[] { "ZONE 1-1", "???" }, shown.Take(2).Select(z => Text(z, "DescriptionText")));
            Assert.Equal(new[] { true, false }, shown.Take(2).Select(z => z.Available));

            shown[0].GetComponentInChildren<Button>().onClick.Invoke();
            Assert.Equal("CHAPTER 1 - Zone One", Text(panel, "Title"));
            // Rows read as name:icon:interactable, so the story is open and the battle after it is
            // locked and unnamed.
            Assert.Equal(new[] { "The Interview:Book:True", "???:Battle:False" }, Battles(panel));

            // As the story's last part does (StoryController.OnComplete).
            harness.Context.QuestManager.CompleteClientConfirmObjective("B1-C1-Z1-1");
            // The completion reloads the tab, which jumps back to the last open chapter, so the
            // test pages back again.
            Assert.True(harness.RunUntil(() => Text(tab, "Chapter") == "CHAPTER 10"));
            FirstChapter();
            Assert.True(harness.RunUntil(() => Rows<QuestsZoneItem>(zones).Length == 10));
            Rows<QuestsZoneItem>(zones)[0].GetComponentInChildren<Button>().onClick.Invoke();
            Assert.True(harness.RunUntil(() => Battles(panel).Length == 2));
            // Confirming the story unlocks the next row: First Day, with the battle icon and an
            // interactable button.
            Assert.Equal(new[] { "The Interview:Book:True", "First Day:Battle:True" }, Battles(panel));
            // Reloaded twice (the completion, the tab again), it lists each chapter once.
            tab.Activate();
            Assert.True(harness.RunUntil(() => Text(tab, "Chapter") == "CHAPTER 10"));
            // Ten entries after three loads (start, completion, Activate) means each load replaced
            // the Chapters list rather than adding to it.
            Assert.Equal(10, Get<System.Collections.IList>(tab, "Chapters").Count);
            Assert.Empty(harness.Log);
        }

        [Fact]
        public void AnEventBattleStartedFromTheEventPageTakesATicketAndEarnsItsPointsAndNoTicketLeftRefusesIt()
        {
            using var harness = ClientHarness.Boot();
            var context = harness.Context;
            // A static field that must be set before EventPage builds the page; Single fails
            // unless exactly one event group is active.
            QuestEventPageController.MyEventGroup = StaticData.ActiveEventGroups().Single();
            BattleTests.BuildChat();
            var page = EventPage();
            // Polls the ticket label, formatted as "n / 5", until it shows the given count.
            Func<string, bool> shown = tickets => harness.RunUntil(() => Text(page, "EventTicketCountText") == tickets + " / 5");
            Assert.True(shown("5"));

            // Battle 1 played to the win with the mouse, the victory screen's way back to the events.
            StartEventBattle(harness, page);
            // Made after the battle starts, so the swipes below have an EventSystem in the scene.
            Wake(Make<EventSystem>("EventSystem"));
            GameEndResponse end = null;
            int windows = 0;
            context.ServerGameEvents.onGameEnd += response => end = response;
            context.TurnStateHandler.OnStartSwapWindow += () => windows++;
            // The first swap window opens before any move, which is why the loop below starts at
            // move 1.
            Assert.True(harness.RunUntil(() => windows == 1));
            for (int move = 1; end == null && move < 20; move++)
            {
                ClientBoard board = context.ClientGame.GetMainPlayerBoard();
                BoardDisplay display = BoardDisplayController.Instance.GetBoardDisplayById(board.Id);
                // Each swipe waits until the board's activity queue is empty.
                Assert.True(harness.RunUntil(() => display.TheBoardActivityQueue.Count == 0));
                BattleTests.Swipe(display, BattleTests.Swap(board, makesRun: true));
                Assert.True(harness.RunUntil(() => end != null || windows > move));
            }

            // end?. turns a timeout into a failed comparison with null instead of a
            // NullReferenceException.
            Assert.Equal(GameEndStatus.TeamWon, end?.GameEndStatus);
            Assert.True(harness.RunUntil(() => SceneManager.GetActiveScene().name == SceneName.Victory.ToString()));
            // The victory screen is wired while inactive, and its loot prefab is turned off before
            // the screen is activated.
            var victory = Wire(Inactive("VictoryScreen").AddComponent<VictoryScreenController>());
            Get<LootDisplayElement>(victory, "LootDisplayElementPrefab").gameObject.SetActive(false);
            victory.gameObject.SetActive(true);
            Press(Get<Button>(victory, "BackToEventsButton"));
            Assert.True(harness.RunUntil(() => SceneManager.GetActiveScene().name == SceneName.EventPage.ToString()));
            page = EventPage();
            // One battle played uses one of the five tickets.
            Assert.True(shown("4"));

            Press(Get<Button>(page, "RewardsButton"));
            Assert.True(harness.RunUntil(() => SceneManager.GetActiveScene().name == SceneName.EventRewards.ToString()));
            var rewards = Build<EventRewardsController>();
            Get<EventRewardsItemDisplay>(rewards, "EventRewardItemPrefab").gameObject.SetActive(false);
            Wake(rewards);
            // The single win is worth 100 event points.
            Assert.Equal("100", Get<Text>(rewards, "MyPointsText").text);
            Press(Get<Button>(rewards, "BackButton"));

            int gems = context.PlayerDataManager.GetItemQuantity(ItemType.Gems);
            Press(Get<Button>(page, "EventTicketAddButton"));
            // The refresh costs Defaults.EventTicketRefreshGemCost gems, and the popup names that
            // cost before anything is charged.
            Assert.Equal($"Use {Defaults.EventTicketRefreshGemCost} Gems to refresh Extra Loot Tickets?", Text(Popup("Are you sure?").transform, "Message"));
            Press(Popup("Are you sure?").transform.Find("OK").GetComponent<Button>());
            // Confirming refills the tickets to 5 and takes exactly that cost from the gems.
            Assert.True(shown("5"));
            Assert.Equal(gems - Defaults.EventTicketRefreshGemCost, context.PlayerDataManager.GetItemQuantity(ItemType.Gems));

            // As five more event battles would leave the tickets: the start is refused, back Home.
            lock (harness.Server.State)
            {
                // Made while holding the lock on harness.Server.State, so the change does not
                // interleave with other code locking the same object.
                Player(harness).Data.Items.Single(i => i.ItemType == ItemType.EventTicket).Quantity = 0;
            }

            StartEventBattle(harness, page);
            // A start with no tickets left is refused: the client returns to Home and shows a
            // Failed popup.
            Assert.True(harness.RunUntil(() => SceneManager.GetActiveScene().name == SceneName.Home.ToString() && Popup("Failed") != null));
            Assert.Equal("Failed to join battle, please try again!", Text(Popup("Failed").transform, "Message"));
            Assert.Empty(harness.Log);
        }

        [Fact]
        public void AFriendRequestSentToAnotherPlayerMakesThemFriendsOnceAccepted()
        {
            using var harness = ClientHarness.Boot();
            // The second player sends and receives raw messages, so each step of the exchange can
            // be checked from its side.
            RawPlayer other = harness.AddRawPlayer();
            PlayerMessageManager messages = harness.Context.PlayerMessageManager;
            var responses = new List<PlayerMessageResponse>();
            var received = new List<PlayerMessage>();
            messages.OnPlayerMessageResponse += responses.Add;
            messages.OnPlayerMessage += received.Add;

            messages.SendFriendRequest(other.Install.ShortId, "hello");
            Assert.True(harness.RunUntil(() => responses.Count == 1));
            Assert.Equal(PlayerMessageResult.Success, responses[0].PlayerMessageResult);
            PlayerMessage request = other.Receive(BmMessageType.PlayerMessage).PlayerMessage;
            // The request reaches the other player as a FriendRequest from the current install's
            // ShortId, carrying the typed text.
            Assert.Equal((PlayerMessageType.FriendRequest, GameInstalls.Current.ShortId, "hello"), (request.PlayerMessageType, request.From, request.Message));

            // The acceptance refers to the request by its PlayerMessageId, and the other player
            // first reads its own Success response.
            other.Send(new PlayerMessage { PlayerMessageType = PlayerMessageType.AcceptFriendRequest, PlayerMessageId = request.PlayerMessageId });
            Assert.Equal(PlayerMessageResult.Success, other.Receive(BmMessageType.PlayerMessageResponse).PlayerMessageResponse.PlayerMessageResult);
            Assert.True(harness.RunUntil(() => received.Any(m => m.PlayerMessageType == PlayerMessageType.AcceptFriendRequest)));
            List<GameInstall> friends = null;
            // Friends arrive through a callback, so the list stays null until the server answers.
            ServerWrapper.Instance.PlayerDataManagerWrapper.GetFriends(f => friends = f.ToList());
            Assert.True(harness.RunUntil(() => friends != null));
            Assert.Equal(other.Install.ShortId, Assert.Single(friends).ShortId);

            // A request to a player who is already a friend is answered with Error, not Success.
            messages.SendFriendRequest(other.Install.ShortId, "again");
            Assert.True(harness.RunUntil(() => responses.Count == 2));
            Assert.Equal(PlayerMessageResult.Error, responses[1].PlayerMessageResult);
            Assert.Empty(harness.Log);
        }

        [Fact]
        public void AnInviteFromAnotherPlayerIsNotifiedListedAndAcceptedByItsId()
        {
            using var harness = ClientHarness.Boot();
            RawPlayer other = harness.AddRawPlayer();
            // Sent from the other player's ShortId to the current install's ShortId as a
            // FriendRequest.
            other.Send(new PlayerMessage(other.Install.ShortId, GameInstalls.Current.ShortId, PlayerMessageType.FriendRequest));
            Assert.True(harness.RunUntil(() => LocalNotificationController.Instance.GetFriendRequestNotifications().Count == 1));
            List<PlayerMessage> invites = null;
            List<GameInstall> senders = null;
            // Both lists are set in one tuple assignment, so invites becoming non-null means
            // senders is ready too.
            ServerWrapper.Instance.PlayerDataManagerWrapper.GetFriendInvites((m, installs) => (invites, senders) = (m.ToList(), installs.ToList()));
            Assert.True(harness.RunUntil(() => invites != null));
            Assert.Equal(other.Install.ShortId, Assert.Single(invites).From);
            Assert.Contains(senders, i => i.ShortId == other.Install.ShortId);

            // The invite row accepts by the message's Id (FriendsInviteGameInstallDisplay).
            PlayerMessageResponse response = null;
            harness.Context.PlayerMessageManager.OnPlayerMessageResponse += r => response = r;
            harness.Context.PlayerMessageManager.AcceptFrendRequest(invites[0].Id);
            Assert.True(harness.RunUntil(() => response != null));
            Assert.Equal(PlayerMessageResult.Success, response.PlayerMessageResult);
            // The other player learns of the acceptance through a message whose FriendId is the
            // current install's ShortId.
            Assert.Equal(GameInstalls.Current.ShortId, other.Receive(BmMessageType.PlayerMessage).PlayerMessage.FriendId);
            Assert.Empty(harness.Log);
        }

        [Fact]
        public void AChatMessageComesBackFromItsChannelToEveryoneOnItAndStaysInItsHistory()
        {
            using var harness = ClientHarness.Boot();
            RawPlayer other = harness.AddRawPlayer();
            PlayerMessageManager messages = harness.Context.PlayerMessageManager;
            PlayerMessage echoed = null;
            // The sender receives its own message back as well.
            messages.OnPlayerMessage += m => echoed = m;

            messages.SendChatMessage("lobby", "hello all");
            Assert.True(harness.RunUntil(() => echoed != null));
            // The echo carries the channel in To and the sender's nickname in ChatFrom.
            Assert.Equal((PlayerMessageType.Chat, "lobby", GameInstalls.Current.Nickname), (echoed.PlayerMessageType, echoed.To, echoed.ChatFrom));
            Assert.Equal("hello all", other.Receive(BmMessageType.PlayerMessage).PlayerMessage.Message);

            // Asks for up to 50 lobby messages; the history holds just the one sent above.
            messages.ChatHistoryRequest("lobby", 50);
            Assert.True(harness.RunUntil(() => messages.GetChatHistory("lobby").Count == 1));
            Assert.Equal("hello all", messages.GetChatHistory("lobby")[0].PlayerMessage.Message);
            Assert.Empty(harness.Log);
        }

        [Fact]
        public void APortraitChangeReachesThePlayerDataAndTheCurrentInstall()
        {
            using var harness = ClientHarness.Boot();
            // Nullable, so "no answer yet" (null) is kept apart from a failed change (false).
            bool? changed = null;
            harness.Context.PlayerDataManager.OnSetPortrait += success => changed = success;

            harness.Context.PlayerDataManager.SendChangePortraitIdRequest("Auditor");
            Assert.True(harness.RunUntil(() => changed != null));
            Assert.True(changed);
            Assert.Equal("Auditor", harness.Context.PlayerDataManager.PlayerData.PortraitId);
            // The new portrait is written into both the player data and GameInstalls.Current.
            Assert.Equal("Auditor", GameInstalls.Current.PortraitId);
            Assert.Empty(harness.Log);
        }

        [Fact]
        public void TheSettingsScreenRenamesThePlayerAsTypedAndRefusesATakenName()
        {
            using var harness = ClientHarness.Boot();
            RawPlayer other = harness.AddRawPlayer();
            // Static mode set before the controller is made, so it starts in menu mode.
            SettingsController.SettingsMode = SettingsMode.Menu;
            var settings = Make<SettingsController>("Settings");
            // Each button is wired to the field of the same name.
            foreach (string button in new[] { "CloseButton", "ChangeNameButton", "LogoutButton", "ExitBattle" })
            {
                Set(settings, button, Child<Button>(settings, button));
            }

            Set(settings, "NicknameText", Child<Text>(settings, "NicknameText"));
            Set(settings, "ShortIdText", Child<Text>(settings, "ShortIdText"));
            foreach (string toggle in new[] { "MusicSwitchToggle", "SfxSwitchToggle" })
            {
                var switchToggle = Child<SwitchToggleController>(settings, toggle);
                Set(switchToggle, "OnButton", Child<Button>(switchToggle, "On"));
                Set(switchToggle, "OffButton", Child<Button>(switchToggle, "Off"));
                Set(settings, toggle, switchToggle);
            }

            var panel = Child<NameChangePanelController>(settings, "NameChange");
            // The name panel stays hidden until ChangeNameButton opens it.
            panel.gameObject.SetActive(false);
            panel.InputField = Child<InputField>(panel, "Input");
            Set(panel, "OKButton", Child<Button>(panel, "OK"));
            Set(settings, "NameChangePanelController", panel);
            settings.gameObject.SetActive(true);

            // Opens the panel, clears the field, types the name one character at a time, then
            // presses OK.
            void Rename(string typed)
            {
                Child(settings, "ChangeNameButton").GetComponent<Button>().onClick.Invoke();
                panel.InputField.text = string.Empty;
                foreach (char key in typed)
                {
                    panel.InputField.text += key;
                }

                Child(panel, "OK").GetComponent<Button>().onClick.Invoke();
            }

            Rename("new boss!");
            // "new boss!" is stored as "NEW BOSS": upper-cased, with the "!" dropped.
            Assert.True(harness.RunUntil(() => Text(settings, "NicknameText") == "NEW BOSS"));
            Assert.Equal("NEW BOSS", GameInstalls.Current.Nickname);
            // A successful rename closes the panel.
            Assert.False(panel.gameObject.activeSelf);

            Rename(other.Install.Nickname);
            // A name that another player already holds brings up the taken popup, and the nickname
            // stays as it was.
            Assert.True(harness.RunUntil(() => PopupManager.Instance.GetComponentsInChildren<Text>().Any(t => t.text == "Sorry, that name is already taken!")));
            Assert.Equal("NEW BOSS", GameInstalls.Current.Nickname);
            Assert.Empty(harness.Log);
        }

        [Fact]
        public void TaskListsKeepTheirCategoryLeaveOutTestsAndCollectedTasksAndEventsOutsideTheirWindow()
        {
            using var harness = ClientHarness.Boot();
            // A local factory for plain task quests; daily sets IsDaily.
            Quest Task(string id, bool daily = false) => new Quest { Id = id, Name = id, Category = QuestCategory.Task, IsDaily = daily };
            var locked = Task("locked");
            // Requires "open", which is not complete, so "locked" is left out of the lists below.
            locked.OtherQuestQualifications.Add(new OtherQuestQualification { RequiredQuestId = "open" });
            var collected = Task("collected");
            collected.Complete();
            collected.RewardsCollected = true;
            var done = Task("done");
            done.Complete();
            // Replaces the server's quests for this player; the GetPlayerQuests call below fetches
            // them.
            Player(harness).Data.PlayerQuests.Quests = new List<Quest>
            {
                Task("daily", true), new Quest { Id = "dailyTest", Category = QuestCategory.Task, IsDaily = true, IsTest = true },
                Task("open"), locked, collected, done, new Quest { Id = "now", Category = QuestCategory.Event }, new Quest { Id = "past", Category = QuestCategory.Event }
            };
            // Builds an event group whose window runs from startDays to endDays around now, as
            // round-trip ("o") strings, tied to one quest.
            EventGroup Group(string questId, int startDays, int endDays) => new EventGroup
            {
                Id = questId, StartTime = DateTimeOffset.UtcNow.AddDays(startDays).ToString("o"), EndTime = DateTimeOffset.UtcNow.AddDays(endDays).ToString("o"),
                EventGroupEventDatas = { new EventGroupEventData { QuestId = questId } }
            };
            // "now" runs from yesterday to tomorrow and so is current; "past" ended yesterday.
            StaticData.EventGroups = new List<EventGroup> { Group("now", -1, 1), Group("past", -3, -1) };
            // StaticData.EventGroups is static, so the finally block resets it even when an assert
            // fails.
            try
            {
                bool loaded = false;
                harness.Context.PlayerDataManager.OnPlayerQuestData += () => loaded = true;
                harness.Context.PlayerDataManager.GetPlayerQuests();
                Assert.True(harness.RunUntil(() => loaded));

                PlayerDataManager data = harness.Context.PlayerDataManager;
                // IsTest keeps "dailyTest" out, leaving the single non-test daily task.
                Assert.Equal(new[] { "daily" }, data.GetDailyTaskQuests().Select(q => q.Id));
                // "locked" is left out for its unmet qualification and "collected" for its
                // collected reward, while "done" stays because its reward is still waiting.
                Assert.Equal(new[] { "open", "done" }, data.GetNonDailyTaskQuests().Select(q => q.Id));
                // Only the event whose group window includes now is active.
                Assert.Equal(new[] { "now" }, data.GetActiveEventQuests().Select(q => q.Id));
            }
            finally
            {
                StaticData.EventGroups = new List<EventGroup>();
            }
        }

        [Fact]
        public void AQuestRewardInTheMailboxExpiresWithItsQuestButShowsNoCountdown()
        {
            using var harness = ClientHarness.Build();
            // Two days and five and a half hours from now, used as the quest's end.
            DateTimeOffset end = DateTimeOffset.UtcNow.AddDays(2).AddHours(5.5);
            var quest = Quest.CreateScheduled("q", "DailyPlayStoryBattles3", DateTimeOffset.UtcNow.ToString("o"), end.ToString("o"));
            quest.Description = "Three battles";
            var daily = Quest.CreateOther("d", "Unlisted");

            var reward = new UnclaimedItem(quest);
            var nothing = new UnclaimedItem(daily);
            // The scheduled DailyPlayStoryBattles3 quest gives 10000 Gold, expiring when the quest
            // ends.
            Assert.Equal((ItemType.Gold, 10000, end), (reward.ItemType, reward.Quantity, reward.ExpiryTime));
            // A quest with no reward gives ItemType.None and zero.
            Assert.Equal((ItemType.None, 0), (nothing.ItemType, nothing.Quantity));
            // Its expiry is the last second of the current UTC day: tomorrow's midnight minus one
            // second.
            Assert.Equal(DateTimeOffset.UtcNow.Date.AddDays(1).AddSeconds(-1), nothing.ExpiryTime);

            var item = Make<MailboxItem>("MailboxItem");
            foreach (string text in new[] { "TitleText", "BodyText", "TimeRemainingText" })
            {
                Set(item, text, Child<Text>(item, text));
            }

            Set(item, "IconImage", Child<Image>(item, "Icon"));
            Set(item, "CollectButton", Child<Button>(item, "Collect"));
            item.gameObject.SetActive(true);
            item.Setup(reward);
            Assert.Equal(("Three battles", "Gold x 10000"), (Text(item, "TitleText"), Text(item, "BodyText")));
            // The remaining time of about 2 days 5.5 hours is shown in whole days and hours as "2d
            // 5h", with the minutes dropped.
            Assert.Equal("Expires in 2d 5h", Text(item, "TimeRemainingText"));
            // The text is set, but its object stays inactive, so no countdown is shown.
            Assert.False(Child(item, "TimeRemainingText").activeSelf);
        }

        [Fact]
        public void AChatBubbleShowsAnotherPlayersTextCensoredWordByWordAndItsTimeOfDay()
        {
            using var harness = ClientHarness.Boot();
            var chat = Make<ChatController>("Chat");
            // A Canvas is added to the chat before it is activated.
            chat.gameObject.AddComponent<Canvas>();
            chat.CloseChatButton = Child<Button>(chat, "Close");
            chat.gameObject.SetActive(true);
            var item = Make<ChatDisplayItem>("ChatItem");
            // All three containers are wired and hidden; Setup turns on only the one that matches
            // the sender.
            foreach (string container in new[] { "MeChatMessageContainer", "OtherChatMessageContainer", "AlertChatMessageContainer" })
            {
                var display = Child<ChatMessageDisplay>(item, container);
                display.gameObject.SetActive(false);
                (display.NicknameText, display.MessageText, display.TimeText) = (Child<Text>(display, "Nickname"), Child<Text>(display, "Message"), Child<Text>(display, "Time"));
                display.AvatarImage = Child<Image>(display, "Avatar");
                display.BubbleRectExpand = Child<RectTransform>(display, "Bubble").gameObject.AddComponent<RectExpandWithText>();
                // The bubble grows with the message text.
                Set(display.BubbleRectExpand, "TargetText", display.MessageText);
                Set(item, container, display);
            }

            Set(item, "RectExpand", Child<RectTransform>(item, "Rect").gameObject.AddComponent<RectExpandWithText>());
            item.gameObject.SetActive(true);

            // 15:04 UTC, in seconds since the epoch as PlayerMessage stamps it.
            item.Setup("OTHER", "boss", "Damn it, crappy Scunthorpe is CRAP", 1715007840, "Auditor");
            var other = Child(item, "OtherChatMessageContainer").GetComponent<ChatMessageDisplay>();
            Assert.True(other.gameObject.activeSelf);
            Assert.False(Child(item, "MeChatMessageContainer").activeSelf);
            // Nickname upper-cased. Whole words on the censor list ("Damn", "CRAP") become four
            // asterisks in any case, while words that merely contain one, like "crappy", are kept.
            // The time is in 12-hour form.
            Assert.Equal(("BOSS", "**** it, crappy Scunthorpe is ****", "03:04 PM"), (other.NicknameText.text, other.MessageText.text, other.TimeText.text));
            // A short fixed run with a condition that never holds, so any frame updates happen
            // before the log is checked; the return value is ignored.
            harness.RunUntil(() => false, 0.1f);
            Assert.Empty(harness.Log);
        }

        [Fact]
        public void APortraitPickedOnTheSecondPageOfThePortraitScreenShowsOnHome()
        {
            using var harness = ClientHarness.Boot();
            Make<IapManager>("IapManager").gameObject.SetActive(true);
            // Marks the menu tutorial as skipped before the tutorial controller wakes with
            // ForcedShow set.
            PlayerPrefs.SetInt(MenuTutorialController.SkippedMenuTutorialKey, 1);
            Wake(Set(Make<MenuTutorialController>("MenuTutorials"), "ForcedShow", true));
            var home = Wire(Make<ControlHubHomeController>("Home"), levels: 1, editor: true);
            Child<Text>(Get<Image>(home, "InboxNotifications"), "NotificationText");
            home.gameObject.SetActive(true);
            Button avatar = Get<Button>(home, "AvatarProfileButton");
            // Home's avatar uses the current portrait's "_Small" sprite.
            Assert.True(harness.RunUntil(() => avatar.image.sprite?.name == GameInstalls.Current.PortraitId + "_Small"));

            Press(avatar);
            Assert.True(harness.RunUntil(() => SceneManager.GetActiveScene().name == SceneName.ChangePortrait.ToString()));
            var screen = Make<PortraitChangeController>("ChangePortrait");
            var pages = Wire(Child<ScrollSnapController>(screen, "ScrollSnap"), engineOnly: true);
            Transform content = Get<Transform>(pages, "Content");
            var page = Child<Image>(content, "Avatar");
            page.gameObject.SetActive(false);
            Wire(Set(Set(screen, "ScrollSnapController", pages), "AvatarImagePrefab", page), engineOnly: true);
            screen.gameObject.SetActive(true);
            // The first page shows the current portrait's "_SymbolOnly" sprite.
            string[] shown = Rows<Image>(content).Select(i => i.sprite.name).ToArray();
            Assert.Equal(GameInstalls.Current.PortraitId + "_SymbolOnly", shown[0]);

            // Moves to the second page, then picks the portrait shown there.
            Press(Get<Button>(pages, "NextButton"));
            Press(Get<Button>(screen, "SelectPortraitButton"));
            Assert.True(harness.RunUntil(() => SceneManager.GetActiveScene().name == SceneName.Home.ToString()));
            // Back on Home, the avatar uses the picked portrait's "_Small" sprite and the
            // character image its "_Full" sprite.
            Assert.Equal(shown[1].Replace("_SymbolOnly", "_Small"), avatar.image.sprite.name);
            Assert.Equal(shown[1].Replace("_SymbolOnly", "_Full"), Get<Image>(home, "characterImage").sprite.name);
            Assert.Empty(harness.Log);
        }

        [Fact]
        public void AGuildChatMessageThatComesWhileTheChatIsClosedIsCountedUnread()
        {
            using var harness = ClientHarness.Boot();
            RawPlayer member = harness.AddRawPlayer();
            var chat = Make<ChatController>("Chat");
            chat.gameObject.AddComponent<Canvas>();
            chat.CloseChatButton = Child<Button>(chat, "Close");
            chat.gameObject.SetActive(true);
            var guild = Wire(Make<ChatGuildTabController>("GuildTab", chat), engineOnly: true);
            bool history = false;
            // Chat history arriving is the sign that the guild tab has loaded.
            harness.Context.PlayerMessageManager.OnChatHistory += (topic, messages) => history = true;
            guild.Activate();
            Assert.True(harness.RunUntil(() => history));
            // The chat is closed before the message is sent, so the message arrives while it is
            // closed.
            Press(chat.CloseChatButton);

            // Sent to the current install's GuildId as the chat channel.
            member.Send(new PlayerMessage(member.Install.ShortId, GameInstalls.Current.GuildId, "anyone in?", PlayerMessageType.Chat));
            Assert.True(harness.RunUntil(() => chat.TotalUnreadMessages() == 1));
            Assert.Empty(harness.Log);
        }

        [Fact]
        public void AnInviteDeniedIsLeftOutOfTheInvitesTabOnTheNextVisit()
        {
            using var harness = ClientHarness.Boot();
            RawPlayer denied = harness.AddRawPlayer(), kept = harness.AddRawPlayer();
            foreach (RawPlayer other in new[] { denied, kept })
            {
                other.Send(new PlayerMessage(other.Install.ShortId, GameInstalls.Current.ShortId, PlayerMessageType.FriendRequest));
                // Each sender reads its own response before moving on.
                other.Receive(BmMessageType.PlayerMessageResponse);
            }

            var tab = Wire(Make<FriendsInvitesTabController>("Invites"), engineOnly: true);
            Set(tab, "itemPrefab", Wire(Engine.CreatePrefab("Invite").AddComponent<FriendsInviteGameInstallDisplay>(), engineOnly: true));
            string[] Invites() => Rows<FriendsInviteGameInstallDisplay>(Get<Transform>(tab, "contentTransform")).Select(i => i.GameInstall.ShortId).ToArray();
            // Both invites must have reached the client before the tab is opened.
            Assert.True(harness.RunUntil(() => LocalNotificationController.Instance.GetFriendRequestNotifications().Count == 2));
            tab.Activate();
            Assert.True(harness.RunUntil(() => Invites().Length == 2));
            var row = Rows<FriendsInviteGameInstallDisplay>(Get<Transform>(tab, "contentTransform")).Single(i => i.GameInstall.ShortId == denied.Install.ShortId);
            // Denies only the row belonging to the denied sender.
            Press(Get<Button>(row, "denyButton"));
            Assert.True(harness.RunUntil(() => Invites().Length == 1));

            tab.Deactivate();
            tab.Activate();
            // After the reopen the invites are fetched again; the hidden loading object marks that
            // the fetch is done.
            Assert.True(harness.RunUntil(() => !Get<GameObject>(tab, "loadingGo").activeSelf));
            Assert.Equal(new[] { kept.Install.ShortId }, Invites());
            Assert.Empty(harness.Log);
        }

        /// <summary>
        /// The server's own record for the current install, used to set up preconditions and check
        /// results without going through the client.
        /// </summary>
        private static GameServer.Player Player(ClientHarness harness) => harness.Server.State.Players[GameInstalls.Current.Id];

        /// <summary>
        /// The tasks screen's daily tab, its rows' template in its list.
        /// </summary>
        private static TasksDailyTabController DailyTasks(out Transform list)
        {
            // Builds the daily tab and returns its list; the tab is activated last, after all its
            // fields are set.
            var tab = Make<TasksDailyTabController>("TasksDaily");
            list = Child<RectTransform>(tab, "List");
            // The row template is given its name, description and progress Text fields.
            tab.TaskItemPrefab = Template<TaskItem>(list, "TaskItem", "NameText", "DescriptionText", "ProgressText");
            Set(tab.TaskItemPrefab, "CollectButton", Child<Button>(tab.TaskItemPrefab, "Collect"));
            tab.LoadingPanel = Child<RectTransform>(tab, "Loading").gameObject;
            tab.NoTasksPanel = Child<RectTransform>(tab, "NoTasks").gameObject;
            tab.CollectingRewardPanel = Child<RectTransform>(tab, "Collecting").gameObject;
            Set(tab, "DailyTimeLeftText", Child<Text>(tab, "TimeLeft"));
            tab.gameObject.SetActive(true);
            return tab;
        }

        /// <summary>
        /// The event page of QuestEventPageController.MyEventGroup, its battle rows' template inactive.
        /// </summary>
        private static QuestEventPageController EventPage()
        {
            // The battle row template is turned off before Wake, so the only active battle rows
            // are the page's real rows.
            var page = Build<QuestEventPageController>();
            Get<QuestEventBattleItemDisplay>(page, "BattleItemDisplayPrefab").gameObject.SetActive(false);
            Wake(page);
            return page;
        }

        /// <summary>
        /// The page's first battle row pressed, then the Start of the battle preparation it opens,
        /// and the Battle scene's objects, which join the battle.
        /// </summary>
        private static void StartEventBattle(ClientHarness harness, QuestEventPageController page)
        {
            // Presses the first active battle row; Rows-style lookups skip the inactive template.
            Press(Get<Button>(page.GetComponentsInChildren<QuestEventBattleItemDisplay>().First(), "Button"));
            Assert.True(harness.RunUntil(() => SceneManager.GetActiveScene().name == SceneName.BattlePreparation.ToString()));
            var preparation = Build<BattlePreparationScreen>();
            Wake(preparation);
            Press(Get<Button>(preparation, "startBattleButton"));
            Assert.True(harness.RunUntil(() => SceneManager.GetActiveScene().name == SceneName.Battle.ToString()));
            BattleTests.BuildBattleScene();
        }

        /// <summary>
        /// Searches the whole subtree, inactive objects and the parent itself included, and returns
        /// the first match in hierarchy order; First throws when no child has that name.
        /// </summary>
        private static GameObject Child(Component parent, string name) =>
            parent.GetComponentsInChildren<Transform>(true).First(t => t.name == name).gameObject;

        /// <summary>
        /// An inactive row template in a list, as the screens clone them, with its Text fields.
        /// </summary>
        private static T Template<T>(Transform list, string name, params string[] texts) where T : Component
        {
            // Turned off so that Rows, which skips inactive objects, counts only the clones.
            var template = Child<T>(list, name);
            template.gameObject.SetActive(false);
            foreach (string text in texts)
            {
                Set(template, text, Child<Text>(template, text));
            }

            return template;
        }

        /// <summary>
        /// Inactive objects are skipped, so hidden templates are never counted, but the list object
        /// itself is included if it has a T.
        /// </summary>
        private static T[] Rows<T>(Transform list) where T : Component => list.GetComponentsInChildren<T>();

        private static string Text(Component parent, string name) => Child(parent, name).GetComponent<Text>().text;

        /// <summary>
        /// The battle panel's rows as "name:icon:interactable".
        /// </summary>
        private static string[] Battles(QuestsBattlePanel panel) => Rows<QuestsBattleItem>(panel.transform)
            .Select(b => $"{Text(b, "NameText")}:{Child(b, "Icon").GetComponent<Image>().sprite.name}:{b.GetComponentInChildren<Button>().interactable}").ToArray();
    }
}
