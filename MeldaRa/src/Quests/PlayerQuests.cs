/*
 * Holds a player's quest list, serialized with protobuf, and answers queries over it mostly by
 * LINQ filtering in list order. Zone and battle availability goes through a QuestTree rebuilt from
 * StaticData on each call and given this list. Qualification depends on completion: a quest is
 * blocked while any of its OtherQuestQualifications names a quest that is not completed, and
 * GetQualifiedFor returns every quest that Blocked does not. Story and battle sequencing follows
 * Quest.Order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoBuf;

namespace MeldaRa.Quests
{
    [Serializable]
    [ProtoContract]
    public class PlayerQuests
    {
        [ProtoMember(1)]
        public List<Quest> Quests = new List<Quest>();
        

        [ProtoMember(2)]
        public int Version;

        /// <summary>
        /// Static and untagged, so it is not serialized; only Version is stored with each saved
        /// instance.
        /// </summary>
        public static int CurrentVersion = 1;

        /// <summary>
        /// A new tree is constructed and created on each call, so every availability query pays the
        /// full build cost.
        /// </summary>
        QuestTree GetQuestTree()
        {
            var tree = new QuestTree(StaticData.EncounterDatas, StaticData.Stories);
            tree.Create();
            tree.PlayerQuests = Quests;
            return tree;
        }

        public bool IsZoneComplete(string zoneId)
        {
            return GetQuestTree().IsZoneComplete(zoneId);
        }

        public List<string> AvailableZones()
        {
            // Only zones holding at least one available battle appear as keys.
            return AvailableBattles().Keys.ToList();
        }
        
        /// <summary>
        /// Returns all quests of type Battle which are available = not blocked from accessibility
        /// Keys are the different zone names
        /// Values for each key are the List of Battle Quests
        /// </summary>
        public Dictionary<string,List<Quest>> AvailableBattles()
        {
            var  result = new Dictionary<string,List<Quest>>();
            var tree = GetQuestTree();
            var battleNodes = tree.QuestNodes.FindByCategory(QuestCategory.Battle);

            var battleQuests = new List<Quest>();
            foreach (var battleNode in battleNodes)
            {
                if (!tree.IsAvailable(battleNode))
                    continue;
   
                // Tree nodes are matched to the player's quests by Id.
                var battleQuest = Quests.FirstOrDefault(q => q.Id == battleNode.Id);

                battleQuests.Add(battleQuest);
            }
            
            foreach (var quest in battleQuests)
            {
                // The zone key comes from the quest name, so battles whose names map to one zone
                // share a list, kept in tree node order.
                var zoneId = QuestTree.EncounterNameToZoneId(quest.Name);
                if(!result.ContainsKey(zoneId))
                    result[zoneId] = new List<Quest>();
                result[zoneId].Add(quest);
            }
            return result;
        } 
        
        
        public List<Quest> GetNotCompletedActive()
        {
            return Quests.Where(quest => !quest.IsCompleted && quest.IsActive()).ToList();
        }

        public List<Quest> GetCompleted()
        {
            return Quests.Where(quest => quest.IsCompleted).ToList();
        }
        
        public List<Quest> GetCompletedStoryAndBattle()
        {
            return GetStoryAndBattle().Where(quest => quest.IsCompleted).ToList();
        }

        public List<Quest> GetNotCompletedStoryAndBattle()
        {
            return GetStoryAndBattle().Where(quest => !quest.IsCompleted).ToList();
        }

        public Quest GetNextNotCompletedStoryAndBattle(Quest current)
        {
            // The first incomplete quest by Order other than current, which may come before
            // current in the sequence.
            return GetNotCompletedStoryAndBattle().Where(quest => quest.Id != current.Id).FirstOrDefault();
        }

        public Quest GetNextStoryOrBattle(Quest current)
        {
            // Strictly greater Order, so a quest sharing current's Order is skipped; null after
            // the last one.
            return GetStoryAndBattle().Where(quest => quest.Order > current.Order).FirstOrDefault();
        }

        public List<Quest> GetStoryAndBattle()
        {
            // Test battles are excluded; OrderBy is stable, so equal Orders keep their list order.
            return Quests.Where(quest => quest.Category == QuestCategory.Story ||
                                         (quest.Category == QuestCategory.Battle && !quest.IsTest)
                ).OrderBy(q => q.Order).ToList();
        }

        public Quest GetQuestById(string id)
        {
            return Quests.Where(q => q.Id == id).FirstOrDefault();
        }

        public List<Quest> FilterByCategory(IEnumerable<Quest> quests, QuestCategory category)
        {
            // Any applies no filter and returns every input quest as a new list.
            if (category == QuestCategory.Any)
                return quests.ToList();
            return quests.Where(quest => quest.Category == category).ToList();
        }

        public List<Quest> GetQualifiedFor(QuestCategory category = QuestCategory.Any)
        {
            // Example: if quest B requires A and A is not completed, B is blocked and left out
            // even when B itself is completed.
            var blockedIds = Blocked(category).Select(quest => quest.Id).ToList();
            var notBlocked = Quests.Where(quest => !blockedIds.Contains(quest.Id));
            return FilterByCategory(notBlocked, category);
        }
        
        public List<Quest> Blocked(QuestCategory category)
        {
            var completedIds = GetCompleted().Select(quest => quest.Id).ToList();
            var blocked = new List<Quest>();

            foreach (var quest in Quests)
            {
                // A quest with no qualifications is never blocked; a required id that is not among
                // the completed ids blocks it.
                if ( quest.OtherQuestQualifications.Any(q => !completedIds.Contains(q.RequiredQuestId)))
                {
                    blocked.Add(quest);
                }
            }
            
            return FilterByCategory(blocked, category);
        }

        public bool IsQualifiedFor(Quest quest)
        {
            // Recomputes completion and blocking over all categories on each call.
            return GetQualifiedFor().Any(q => q.Id == quest.Id);
        }
        
        public List<Quest> GetQuestsForEventEncounters()
        {
            // Only Event quests that name an encounter are returned.
            return Quests.Where(q => q.Category == QuestCategory.Event && !String.IsNullOrEmpty(q.EncounterName)).ToList();
        }

        public bool IsCompleted(string questId)
        {
            return GetCompleted().Any(quest => quest.Id == questId);
        }

        public List<Quest> FindByCategory(QuestCategory category)
        {
            return Quests.Where(quest => quest.Category == category).ToList();
        }
        
        public List<Quest> ChildrenOf(Quest parent)
        {
            return Quests.Where(q => q.ParentId == parent.Id).ToList();
        }
        
        public Quest ParentOf(Quest child)
        {
            // Null when no quest has the child's ParentId.
            return Quests.FirstOrDefault(q => q.Id == child.ParentId);
        }
        
        public Quest FindActiveByName(string name)
        {
            // Searches only active, incomplete quests; on duplicate names the first in list order
            // wins.
            return GetNotCompletedActive().FirstOrDefault(quest => quest.Name == name);
        }
        
        public Quest FindByName(string name)
        {
            return Quests.FirstOrDefault(quest => quest.Name == name);
        }       
        
        public Quest FindById(string id)
        {
            return Quests.FirstOrDefault(quest => quest.Id == id);
        }

        public List<Quest> GetInProgress()
        {
            return Quests.Where(q => q.HasProgress).ToList();
        }
    }
}
