/*
 * Checks the quest rules of the client library against hand-built static data. The first group of
 * tests turns battle and story names into quests through a QuestTree, then completes quests one by
 * one to see which battles, zones and chapters open. The names encode book, chapter, zone and
 * index, as in "B1-C1-Z1-1", and the tree's zone and chapter node ids drop the dashes, as in
 * "B1C1Z1". The other tests set the clock with At, then check scheduled quests, day-of-week quests
 * and event groups. StaticData's lists and TimeProvider.Current are static, so every test clears
 * them before it runs and again after it finishes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MeldaRa;
using MeldaRa.Quests;
using Xunit;
using TimeProvider = MeldaRa.TimeProvider;

namespace GalnoVex.Tests
{
    /// <summary>
    /// Quests, the story tree and events, read from StaticData and TimeProvider as the client loads them.
    /// </summary>
    [Collection("StaticState")]
    public class QuestTests : IDisposable
    {
        /// <summary>
        /// Starts from empty static data too: a boot test before this one leaves the bundle's loaded.
        /// </summary>
        public QuestTests()
        {
            // Clearing here as well as on dispose means a test never sees lists or a mock clock
            // left by an earlier test.
            Dispose();
        }

        public void Dispose()
        {
            // This undoes a MockTimeProvider set by At, so later tests read the real clock again.
            TimeProvider.ResetToDefault();
            StaticData.EncounterDatas.Clear();
            StaticData.Stories.Clear();
            StaticData.Quests.Clear();
            StaticData.EventGroups.Clear();
        }

        /// <summary>
        /// Sets the clock to a UTC instant with the library's MockTimeProvider (to within a second).
        /// </summary>
        internal static void At(string utc)
        {
            // This is the offset from now to the target instant, and the int cast drops its
            // fraction: a target 90.7 seconds ahead gives 90, which is why the clock is right only
            // to within a second.
            var seconds = (int)(DateTimeUtil.ParseTime(utc) - DateTimeOffset.UtcNow).TotalSeconds;
            TimeProvider.Current = new MockTimeProvider(seconds, MockTimeProvider.Interval.Seconds);
        }

        /// <summary>
        /// Loads battles and stories into StaticData and gives the player the quests the tree makes of
        /// them, as the server hands them out.
        /// </summary>
        static PlayerQuests Load(string[] battles, params string[] stories)
        {
            // Each battle name becomes an EncounterData of that name, and those entries are what
            // the tree reads battles from.
            StaticData.EncounterDatas.AddRange(battles.Select(b => new EncounterData { name = b, DisplayName = "Battle " + b }));
            StaticData.Stories.AddRange(stories);
            // The tree reads the static lists as they stand, so a second Load in the same test
            // would add to the first one's data; each test calls it once.
            var tree = new QuestTree(StaticData.EncounterDatas, StaticData.Stories);
            tree.Create();
            return new PlayerQuests { Quests = tree.Quests };
        }

        static QuestTree TreeOf(PlayerQuests playerQuests)
        {
            // This builds a second tree over the same static data. Its PlayerQuests is given the
            // player's own quest objects, so a quest completed through the PlayerQuests is seen by
            // this tree's checks.
            var tree = new QuestTree(StaticData.EncounterDatas, StaticData.Stories);
            tree.Create();
            tree.PlayerQuests = playerQuests.Quests;
            return tree;
        }

        [Fact]
        public void PlayerQuestsOpenBattlesZoneByZoneAndNameTheNextStory()
        {
            // The story Z1-2 sits between battles Z1-1 and Z1-3, so it must be played before Z1-3
            // opens; Z2-1 stays shut until zone 1 is done.
            var quests = Load(new[] { "B1-C1-Z1-1", "B1-C1-Z1-3", "B1-C1-Z2-1" }, "B1-C1-Z1-2");

            var battles = quests.AvailableBattles();
            Assert.Equal(new[] { "B1C1Z1" }, battles.Keys);
            Assert.Equal(new[] { "B1-C1-Z1-1" }, battles["B1C1Z1"].Select(q => q.Id));
            var first = quests.GetQuestById("B1-C1-Z1-1");
            Assert.Equal(QuestCategory.Battle, first.Category);
            Assert.Equal("B1-C1-Z1-1", first.GamesWonObjectives.Single().GameName);

            var story = quests.GetNextStoryOrBattle(first);
            Assert.Equal("B1-C1-Z1-2", story.Id);
            Assert.Equal(QuestCategory.Story, story.Category);

            // A won battle stays open for replay.
            first.Complete();
            // Z1-3 is still shut here because it waits for the story, not for the battle before
            // it.
            Assert.Single(quests.AvailableBattles()["B1C1Z1"]);
            story.Complete();
            Assert.Equal(new[] { "B1-C1-Z1-1", "B1-C1-Z1-3" }, quests.AvailableBattles()["B1C1Z1"].Select(q => q.Id));
            Assert.False(quests.IsZoneComplete("B1C1Z1"));

            quests.GetQuestById("B1-C1-Z1-3").Complete();
            Assert.True(quests.IsZoneComplete("B1C1Z1"));
            // Only after all three zone 1 quests are done does zone 2 join the available zones.
            Assert.Equal(new[] { "B1C1Z1", "B1C1Z2" }, quests.AvailableZones());
        }

        [Fact]
        public void ZonesAndChaptersCompleteWhenAllTheirQuestsAre()
        {
            var quests = Load(new[] { "B1-C1-Z1-1", "B1-C1-Z2-1", "B1-C2-Z1-1" });
            var tree = TreeOf(quests);
            var zone2 = tree.QuestNodes.GetNode("B1C1Z2");
            var chapter2 = tree.QuestNodes.GetNode("B1C2");

            // Zone 2 waits for zone 1, and chapter 2 waits for all of chapter 1.
            Assert.False(tree.IsAvailable(zone2));
            Assert.False(tree.IsAvailable(chapter2));
            quests.GetQuestById("B1-C1-Z1-1").Complete();
            Assert.True(tree.IsAvailable(zone2));
            Assert.False(tree.IsChapterComplete("B1C1"));

            quests.GetQuestById("B1-C1-Z2-1").Complete();
            // Zones 3 to 10 hold nothing and count as complete.
            Assert.True(tree.IsChapterComplete("B1C1"));
            Assert.True(tree.IsAvailable(chapter2));
            Assert.False(tree.IsBookComplete("B1"));
            // An id past the tree's zones is expected to read as not complete, unlike the empty
            // zones 3 to 10.
            Assert.False(tree.IsZoneComplete("B1C1Z99"));

            // A battle the player holds no quest for yet is neither available nor complete.
            tree.PlayerQuests = quests.Quests.Take(2).ToList();
            // Take(2) dropped the chapter 2 battle from the tree's player quests.
            var unlisted = tree.QuestNodes.GetNode("B1-C2-Z1-1");
            Assert.False(tree.IsAvailable(unlisted) || tree.IsComplete(unlisted));
        }

        [Fact]
        public void ZoneTenIsNotPartOfZoneOne()
        {
            // "B1-C1-Z1" is a prefix of "B1-C1-Z10", so this checks that zones are matched by
            // their number and not by leading text.
            var quests = Load(new[] { "B1-C1-Z1-1", "B1-C1-Z10-1" });
            var tree = TreeOf(quests);

            Assert.Equal(new[] { "B1-C1-Z1-1", "B1-C1-Z10-1" }, quests.Quests.Select(q => q.Id));
            // Zone 10's battle requires the last quest before it, which is Z1-1.
            Assert.Equal("B1-C1-Z1-1", quests.GetQuestById("B1-C1-Z10-1").OtherQuestQualifications.Single().RequiredQuestId);
            quests.GetQuestById("B1-C1-Z1-1").Complete();
            // Zone 1 is complete without the Z10 battle, which shows that battle is not counted in
            // zone 1.
            Assert.True(tree.IsZoneComplete("B1C1Z1"));
        }

        [Fact]
        public void ContentMayStartInALaterBook()
        {
            var quests = Load(new[] { "B10-C1-Z1-1" });
            var tree = TreeOf(quests);

            // The first quest in the content has no prerequisite, even though it is not in book 1.
            Assert.Empty(quests.Quests.Single().OtherQuestQualifications);
            Assert.Equal(new[] { "B10C1Z1" }, quests.AvailableZones());
            // The B1 node exists but holds no quests.
            Assert.False(tree.HasQuests(tree.QuestNodes.GetNode("B1")));
            Assert.True(tree.HasQuests(tree.QuestNodes.GetNode("B10")));
        }

        [Fact]
        public void QuestKnowsItsZoneNumberAndWhetherItEndsTheZone()
        {
            // Here the quests go straight into StaticData.Quests, with no tree.
            StaticData.Quests.AddRange(new[] { "B1-C1-Z2-1", "B1-C1-Z2-2", "B1-C1-Z3-1" }.Select(n => Quest.CreateOther(n, n)));

            Assert.Equal(2, StaticData.GetQuestByName("B1-C1-Z2-1").GetZoneNumber());
            Assert.False(StaticData.GetQuestByName("B1-C1-Z2-1").IsLastQuestInZone());
            // Z2-2 ends zone 2 because no higher index follows it in that zone.
            Assert.True(StaticData.GetQuestByName("B1-C1-Z2-2").IsLastQuestInZone());
            // A name outside the B-C-Z pattern is never the last quest of a zone.
            Assert.False(Quest.CreateOther("event", "event").IsLastQuestInZone());
        }

        [Fact]
        public void ScheduledQuestIsActiveOnlyBetweenItsTimes()
        {
            var quest = Quest.CreateScheduled("s", "s", "2024-01-05T10:00:00Z", "2024-01-05T20:00:00Z");
            var quests = new PlayerQuests { Quests = { quest } };

            // The time is one minute before the window opens, and at 887 one minute after it
            // closes.
            At("2024-01-05T09:59:00Z");
            Assert.False(quest.IsActive());
            At("2024-01-05T12:00:00Z");
            Assert.Equal(new[] { quest }, quests.GetNotCompletedActive());
            At("2024-01-05T20:01:00Z");
            Assert.False(quest.IsActive());
        }

        [Fact]
        public void DayOfWeekQuestIsActiveOnItsDaysWhileItsDayIsCurrent()
        {
            var quest = Quest.CreateScheduledDayOfWeek("d", "d", QuestDayOfWeek.Monday | QuestDayOfWeek.Friday);
            var everyDay = Quest.CreateScheduledDayOfWeek("e", "e", QuestDayOfWeek.EveryDay);

            At("2024-01-05T12:00:00Z"); // a Friday
            Assert.True(quest.IsActive());
            // Even on a Friday the quest is inactive when LastDayUpdated names another day, so the
            // current day must also be the day it was last updated.
            quest.LastDayUpdated = QuestDayOfWeek.Thursday;
            Assert.False(quest.IsActive());
            quest.LastDayUpdated = QuestDayOfWeek.Friday;
            Assert.True(quest.IsActive());
            // The end time is the last second of the current UTC day.
            Assert.Equal(DateTimeUtil.ParseTime("2024-01-05T23:59:59Z"), quest.GetEndTime());

            At("2024-01-02T12:00:00Z"); // a Tuesday
            quest.LastDayUpdated = QuestDayOfWeek.EveryDay;
            // Tuesday is not among Monday and Friday, so the quest stays inactive even though
            // LastDayUpdated is EveryDay.
            Assert.False(quest.IsActive());
            Assert.True(everyDay.IsActive());
        }

        [Fact]
        public void EventIsActiveInItsWindowAndOrdersItsLadder()
        {
            var quest = Quest.CreateOther("ev1", "ev1");
            // GetPointsByEncounterName finds the quest through this encounter name and then finds
            // the group's entry through QuestId.
            quest.EncounterName = "Event-Boss";
            StaticData.Quests.Add(quest);
            // The ladder is listed with 500 before 100 so that the sort at 938 has something to
            // reorder.
            var group = new EventGroup
            {
                StartTime = "2024-02-01T00:00:00Z",
                EndTime = "2024-02-08T00:00:00Z",
                EventGroupEventDatas = { new EventGroupEventData { QuestId = "ev1", PointsAwarded = 40 } },
                EventGroupLadderRewards =
                {
                    new EventGroupLadderReward { PointsRequired = 500, Rewards = { new EventGroupLadderRewardItem { LootItemType = PlayerItemType.Card, CardAbilityId = "a", Quantity = 9 } } },
                    new EventGroupLadderReward { PointsRequired = 100, Rewards = { new EventGroupLadderRewardItem { ItemType = ItemType.Gems, Quantity = 30 } } },
                },
            };
            StaticData.EventGroups.Add(group);

            // This is one minute before the group's start.
            At("2024-01-31T23:59:00Z");
            Assert.Empty(StaticData.ActiveEventGroups());
            At("2024-02-03T00:00:00Z");
            Assert.Same(group, StaticData.ActiveEventGroups().Single());
            Assert.Same(group, StaticData.EventGroupForQuest("ev1"));
            Assert.Equal(40, group.GetPointsByEncounterName("Event-Boss"));
            // An encounter with no event quest is worth 0 points.
            Assert.Equal(0, group.GetPointsByEncounterName("Other"));

            var ladder = group.LadderRewardsByPointsRequired();
            Assert.Equal(new[] { 100, 500 }, ladder.Select(r => r.PointsRequired));
            var gems = ladder[0].Rewards[0].ToPlayerItemDef("ev");
            // A gems reward becomes an event item marked unclaimed, with the id passed in and its
            // quantity of 30.
            Assert.Equal((ItemAvailability.EventUnClaimed, "ev", 30), (gems.ItemAvailability, gems.AvailabilityId, gems.Quantity));
            var card = ladder[1].Rewards[0].ToPlayerItemDef("ev");
            // The card reward's quantity of 9 is expected to come out as 1, and its ability id
            // carries over.
            Assert.Equal((PlayerItemType.Card, "a", 1), (card.PlayerItemType, card.AbilityId, card.Quantity));
        }
    }
}
