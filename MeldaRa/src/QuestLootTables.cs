/*
 * Maps quest and task names to the one reward Item each grants, and looks a reward up by name,
 * returning null for names the table lacks. The table is a static dictionary filled once by its
 * initializer when the class is first used. Every reward is a plain type-and-quantity Item with no
 * owner or availability set. Most groups are milestone ladders whose key ends in a count and whose
 * reward never drops as the count rises. The repeatable daily tasks pay gold, medals, guild salary
 * or summon tickets rather than gems.
 */
using System.Collections.Generic;

namespace MeldaRa {
    /// <summary>
    /// Has only static members, so it is used through the class name and keeps no per-instance
    /// state.
    /// </summary>
    public class QuestLootTables {
        /// <summary>
        /// Keys are exact, case-sensitive strings under the default comparer, and a milestone count
        /// is part of the key rather than a parsed number: PlayStoryOrBattle25 maps to 20 gems,
        /// while PlayStoryOrBattle2 has no entry at all. Among zone entries, the last listed one
        /// under each leading number pays 50 gems and the rest pay 20, as with CompleteZone2-6
        /// against CompleteZone2-5. Medal rewards in each of the three star tiers start at 10 and
        /// top out at 20. Jenny event rewards run from 10 gems for EventJennyEasy to 100 for
        /// EventJennyImpossible. The initializer calls Add for each pair, so a repeated key would
        /// throw during type initialization and make the first access fail with a
        /// TypeInitializationException. The field is public and writable, so code elsewhere can
        /// add, replace or remove rewards at run time.
        /// </summary>
        public static Dictionary<string, Item> TaskRewards = new Dictionary<string, Item>{ 
            // Play BattlesCompleted
            {"PlayStoryOrBattle1", new Item(ItemType.Gems, 10)},
            {"PlayStoryOrBattle3", new Item(ItemType.Gems, 10)},
            {"PlayStoryOrBattle5", new Item(ItemType.Gems, 10)},
            {"PlayStoryOrBattle10", new Item(ItemType.Gems, 10)},
            {"PlayStoryOrBattle25", new Item(ItemType.Gems, 20)},
            {"PlayStoryOrBattle50", new Item(ItemType.Gems, 20)},
            {"PlayStoryOrBattle100", new Item(ItemType.Gems, 30)},
            {"PlayStoryOrBattle200", new Item(ItemType.Gems, 30)},
            {"PlayStoryOrBattle300", new Item(ItemType.Gems, 50)},
            {"PlayStoryOrBattle500", new Item(ItemType.Gems, 50)},
            {"PlayStoryOrBattle1000", new Item(ItemType.Gems, 100)},
            
            // Level BattlesCompleted
            {"ReachLevel5", new Item(ItemType.Gems, 10)},
            {"ReachLevel10", new Item(ItemType.Gems, 10)},
            {"ReachLevel15", new Item(ItemType.Gems, 10)},
            {"ReachLevel20", new Item(ItemType.Gems, 20)},
            {"ReachLevel25", new Item(ItemType.Gems, 20)},
            {"ReachLevel30", new Item(ItemType.Gems, 30)},
            {"ReachLevel35", new Item(ItemType.Gems, 30)},
            {"ReachLevel40", new Item(ItemType.Gems, 40)},
            {"ReachLevel45", new Item(ItemType.Gems, 40)},
            {"ReachLevel50", new Item(ItemType.Gems, 50)},
            
            // GroupFinder
            {"UseGroupFinder1", new Item(ItemType.Gems, 10)},
            {"UseGroupFinder3", new Item(ItemType.Gems, 10)},
            {"UseGroupFinder5", new Item(ItemType.Gems, 10)},
            {"UseGroupFinder10", new Item(ItemType.Gems, 10)},
            {"UseGroupFinder25", new Item(ItemType.Gems, 20)},
            {"UseGroupFinder50", new Item(ItemType.Gems, 20)},
            {"UseGroupFinder100", new Item(ItemType.Gems, 30)},
            {"UseGroupFinder200", new Item(ItemType.Gems, 30)},
            {"UseGroupFinder300", new Item(ItemType.Gems, 50)},
            {"UseGroupFinder500", new Item(ItemType.Gems, 50)},
            {"UseGroupFinder1000", new Item(ItemType.Gems, 100)},
            
            // ObtainUnique3StarCards
            {"ObtainUnique3StarCards10", new Item(ItemType.Medal, 10)},
            {"ObtainUnique3StarCards15", new Item(ItemType.Medal, 10)},
            {"ObtainUnique3StarCards20", new Item(ItemType.Medal, 10)},
            {"ObtainUnique3StarCards25", new Item(ItemType.Medal, 15)},
            {"ObtainUnique3StarCards30", new Item(ItemType.Medal, 15)},
            {"ObtainUnique3StarCards35", new Item(ItemType.Medal, 15)},
            {"ObtainUnique3StarCards40", new Item(ItemType.Medal, 15)},
            {"ObtainUnique3StarCards45", new Item(ItemType.Medal, 20)},
            {"ObtainUnique3StarCards50", new Item(ItemType.Medal, 20)},
            {"ObtainUnique3StarCards60", new Item(ItemType.Medal, 20)},
            
            // ObtainUnique4StarCards
            {"ObtainUnique4StarCards2", new Item(ItemType.Medal, 10)},
            {"ObtainUnique4StarCards5", new Item(ItemType.Medal, 10)},
            {"ObtainUnique4StarCards10", new Item(ItemType.Medal, 10)},
            {"ObtainUnique4StarCards15", new Item(ItemType.Medal, 10)},
            {"ObtainUnique4StarCards20", new Item(ItemType.Medal, 15)},
            {"ObtainUnique4StarCards25", new Item(ItemType.Medal, 15)},
            {"ObtainUnique4StarCards30", new Item(ItemType.Medal, 15)},
            {"ObtainUnique4StarCards40", new Item(ItemType.Medal, 20)},
            
            // ObtainUnique5StarCards
            {"ObtainUnique5StarCards1", new Item(ItemType.Medal, 10)},
            {"ObtainUnique5StarCards2", new Item(ItemType.Medal, 10)},
            {"ObtainUnique5StarCards3", new Item(ItemType.Medal, 10)},
            {"ObtainUnique5StarCards5", new Item(ItemType.Medal, 10)},
            {"ObtainUnique5StarCards10", new Item(ItemType.Medal, 15)},
            {"ObtainUnique5StarCards15", new Item(ItemType.Medal, 15)},
            {"ObtainUnique5StarCards20", new Item(ItemType.Medal, 20)},
            {"ObtainUnique5StarCards25", new Item(ItemType.Medal, 20)},
            
            // Story Zone Completions
            {"CompleteZone1-1", new Item(ItemType.Gems, 20)},
            {"CompleteZone1-2", new Item(ItemType.Gems, 20)},            
            {"CompleteZone1-3", new Item(ItemType.Gems, 20)},
            {"CompleteZone1-4", new Item(ItemType.Gems, 50)},
            {"CompleteZone2-1", new Item(ItemType.Gems, 20)},
            {"CompleteZone2-2", new Item(ItemType.Gems, 20)},
            {"CompleteZone2-3", new Item(ItemType.Gems, 20)},          
            {"CompleteZone2-4", new Item(ItemType.Gems, 20)},
            {"CompleteZone2-5", new Item(ItemType.Gems, 20)},
            {"CompleteZone2-6", new Item(ItemType.Gems, 50)},
            {"CompleteZone3-1", new Item(ItemType.Gems, 20)},
            {"CompleteZone3-2", new Item(ItemType.Gems, 20)},
            {"CompleteZone3-3", new Item(ItemType.Gems, 20)},
            {"CompleteZone3-4", new Item(ItemType.Gems, 50)},
            {"CompleteZone4-1", new Item(ItemType.Gems, 20)},
            {"CompleteZone4-2", new Item(ItemType.Gems, 20)},
            {"CompleteZone4-3", new Item(ItemType.Gems, 20)},
            {"CompleteZone4-4", new Item(ItemType.Gems, 20)},
            {"CompleteZone4-5", new Item(ItemType.Gems, 20)},
            {"CompleteZone4-6", new Item(ItemType.Gems, 20)},
            {"CompleteZone4-7", new Item(ItemType.Gems, 50)},

            // ReinforceGuildBattle
            {"ReinforceGuildBattle1", new Item(ItemType.SummonTicket , 1)},
            {"ReinforceGuildBattle3", new Item(ItemType.SummonTicket , 1)},
            {"ReinforceGuildBattle5", new Item(ItemType.SummonTicket , 1)},
            {"ReinforceGuildBattle10", new Item(ItemType.SummonTicket , 1)},
            {"ReinforceGuildBattle25", new Item(ItemType.SummonTicket , 2)},
            {"ReinforceGuildBattle50", new Item(ItemType.SummonTicket , 2)},
            {"ReinforceGuildBattle100", new Item(ItemType.SummonTicket , 3)},
            {"ReinforceGuildBattle200", new Item(ItemType.SummonTicket , 3)},
            {"ReinforceGuildBattle300", new Item(ItemType.SummonTicket , 5)},
            {"ReinforceGuildBattle500", new Item(ItemType.SummonTicket , 5)},
            {"ReinforceGuildBattle1000", new Item(ItemType.SummonTicket , 10)},
            
            // WinGuildBattleMatches
            {"WinGuildBattleMatches1", new Item(ItemType.Gems, 10)},
            {"WinGuildBattleMatches3", new Item(ItemType.Gems, 10)},
            {"WinGuildBattleMatches5", new Item(ItemType.Gems, 10)},
            {"WinGuildBattleMatches10", new Item(ItemType.Gems, 10)},
            {"WinGuildBattleMatches25", new Item(ItemType.Gems, 20)},
            {"WinGuildBattleMatches50", new Item(ItemType.Gems, 20)},
            {"WinGuildBattleMatches100", new Item(ItemType.Gems, 30)},
            {"WinGuildBattleMatches200", new Item(ItemType.Gems, 50)},
            {"WinGuildBattleMatches300", new Item(ItemType.Gems, 50)},
            {"WinGuildBattleMatches500", new Item(ItemType.Gems, 50)},
            {"WinGuildBattleMatches1000", new Item(ItemType.Gems, 100)},
            
            // HelpFriendInRunningQuest
            {"HelpFriend1", new Item(ItemType.Gems, 10)},
            {"HelpFriend3", new Item(ItemType.Gems, 10)},
            {"HelpFriend5", new Item(ItemType.Gems, 10)},
            {"HelpFriend10", new Item(ItemType.Gems, 10)},
            {"HelpFriend25", new Item(ItemType.Gems, 20)},
            {"HelpFriend50", new Item(ItemType.Gems, 20)},
            {"HelpFriend100", new Item(ItemType.Gems, 30)},
            {"HelpFriend200", new Item(ItemType.Gems, 30)},
            {"HelpFriend300", new Item(ItemType.Gems, 50)},
            {"HelpFriend500", new Item(ItemType.Gems, 50)},
            {"HelpFriend1000", new Item(ItemType.Gems, 100)},
            
            // JennyEvents
            {"EventJennyEasy", new Item(ItemType.Gems, 10)},
            {"EventJennyIntermediate", new Item(ItemType.Gems, 10)},
            {"EventJennyHard", new Item(ItemType.Gems, 20)},
            {"EventJennySuper", new Item(ItemType.Gems, 50)},
            {"EventJennyImpossible", new Item(ItemType.Gems, 100)},
            
            // RepeatableDailyTasks
            {"DailyPlayStoryBattles3", new Item(ItemType.Gold, 10000)},
            {"DailyPlayEventBattles3", new Item(ItemType.Gold, 10000)},
            {"DailyUseGroupFinder3", new Item(ItemType.Gold, 15000)},
            {"DailyLevelUpCards3", new Item(ItemType.Medal, 2)},
            {"DailyEarnMegaCorpFunds2000", new Item(ItemType.GuildSalary, 2000)},
            {"DailyCompleteAllDailyTasks", new Item(ItemType.SummonTicket, 1)},
            {"Daily35KGold", new Item(ItemType.SummonTicket, 1)},
            
            // Misc BattlesCompleted
            {"CompleteStory", new Item(ItemType.Gems, 10)},
        };
        
        /// <summary>
        /// Checks ContainsKey before indexing because the dictionary indexer throws
        /// KeyNotFoundException for a missing key, and this method turns that case into a null
        /// result. A null questName is not guarded and makes ContainsKey throw
        /// ArgumentNullException.
        /// </summary>
        public static Item GetTaskReward(string questName) {
            if (TaskRewards.ContainsKey(questName)) {
                // Returns the Item stored in the table, not a copy, so any change a caller makes
                // to its Quantity or other fields alters what every later lookup of that name
                // sees.
                return TaskRewards[questName];
            }

            // Null is the only not-found signal. It comes back for absent milestones and for names
            // that differ only in case, so a caller reading the result's fields without a null
            // check throws on such names.
            return null;
        }
    }
}
