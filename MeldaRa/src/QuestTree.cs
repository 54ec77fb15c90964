/*
 * Builds a fixed book, chapter and zone tree and fills its zones with generated quests, taken from
 * encounter data and story names made of four dash parts. Create must be called after
 * construction. It adds books B1 to B10, chapters C1 to C10 and zones Z1 to Z10. AddContent then
 * chains each zone's quests in battle-number order and links the first of them to the last quest
 * of the previous non-empty zone. The completion and availability queries read PlayerQuests, not
 * Quests, and a zone with no player quests counts as complete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MeldaRa.Quests;

namespace MeldaRa
{
	public class QuestTree
	{

		/// <summary>
		/// The loops run from 1 while below these bounds, so there are ten of each.
		/// </summary>
		private const int BookCount =11;
		private const int ChaptersPerBook =11;
		private const int ZonesPerChapter =11;
		public QuestNodes QuestNodes { get; private set; }
		/// <summary>
		/// AddContent fills Quests. PlayerQuests starts empty, and the query methods read only that
		/// list.
		/// </summary>
		public List<Quest> Quests;
		public List<Quest> PlayerQuests;

		/// <summary>
		/// Number words used in node titles; Create reads only keys 1 to 10.
		/// </summary>
		readonly IDictionary<int, String> Numbers;

		private List<EncounterData> EncounterDatas;
		private List<string> Stories;

		/// <summary>
		/// Joins the first three dash parts, so "B1-C2-Z3-4" gives "B1C2Z3", which matches the zone
		/// ids Create builds. Any other part count gives "NULL".
		/// </summary>
		static public String EncounterNameToZoneId(String encounterId)
		{
			var parts = encounterId.Split('-');
			if (parts.Length == 4)
			{
				return parts[0]+parts[1]+parts[2];
			}

			return "NULL";
		}

		/// <summary>
		/// Parses the fourth part, so "B1-C2-Z3-4" gives 4. Other shapes give -1, and a fourth part
		/// that is not a number throws FormatException.
		/// </summary>
		static public int GetBattleNumber(String name)
		{
			var parts = name.Split('-');
			if (parts.Length == 4) {
				return int.Parse(parts [3]);
			}

			return -1;
		}

		/// <summary>
		/// The number after the Z of the third dash part, so "B1-C2-Z3-4" gives 3. Other shapes give
		/// -1.
		/// </summary>
		static public int GetZoneNumber(String name)
		{
			var parts = name.Split('-');
			if (parts.Length == 4) {
				return int.Parse(parts [2].Substring(1));
			}

			return -1;
		}

		public QuestTree (List<EncounterData> encounterDatas, List<string> stories)
		{
			
			var numbers = new Dictionary<int, String>();
			numbers.Add(1, "One");
			numbers.Add(2, "Two");
			numbers.Add(3, "Three");
			numbers.Add(4, "Four");
			numbers.Add(5, "Five");
			numbers.Add(6, "Six");
			numbers.Add(7, "Seven"); 
			numbers.Add(8, "Eight");
			numbers.Add(9, "Nine");
			numbers.Add(10, "Ten");
			numbers.Add(11, "Eleven");
			numbers.Add(12, "Twelve");
			Numbers = numbers;

			Quests = new List<Quest>();

			PlayerQuests = new List<Quest>();

			EncounterDatas = encounterDatas;
			Stories = stories;

		}

		public void Create()
		{
			this.QuestNodes = new QuestNodes();
			// i gives each book, chapter and zone a Sequence in creation order: B1=0, B1C1=1,
			// B1C1Z1=2 and so on to B1C1Z10=11, then B1C2=12. AddContent sorts zones by it.
			var i = 0;

			for (var b = 1; b < BookCount; b++)
			{
				var bookId = $"B{b}";
				var book = new QuestNode(bookId, "Book " + Numbers[b], QuestCategory.Book);
				// Index is the zero-based position among siblings, which Previous uses to find the
				// node before this one.
				book.Index = b - 1;
				book.Sequence = i;
				i++;
				this.QuestNodes.AddChild(this.QuestNodes.Root, book);

				for (var c = 1; c < ChaptersPerBook; c++)
				{
					var chapterId = $"B{b}C{c}";
					var chapter = new QuestNode(chapterId, "Chapter " + Numbers[c], QuestCategory.Chapter);
					chapter.Index = c - 1;
					chapter.Sequence = i;
					i++;
					this.QuestNodes.AddChild(book, chapter);
					for (var z = 1; z < ZonesPerChapter; z++)
					{
						var zoneId = $"B{b}C{c}Z{z}";
						var zone = new QuestNode(zoneId, "Zone " + Numbers[z], QuestCategory.Zone);
						zone.Index = z - 1;
						zone.Sequence = i;
						i++;
						this.QuestNodes.AddChild(chapter, zone);
					}
				}
			}

			// Runs last because it looks up the zone nodes built above and attaches quest nodes to
			// them.
			AddContent();
		}



		public List<Quest> QuestsForZone(string zoneId)
		{
			// A name without four parts maps to "NULL" and matches no zone.
			return PlayerQuests.Where(q => EncounterNameToZoneId(q.Name) == zoneId).ToList();
		}

		public bool IsComplete(QuestNode node)
		{
			switch (node.Category)
			{
				case QuestCategory.Book:
					return IsBookComplete(node.Id);
				case QuestCategory.Chapter:
					return IsChapterComplete(node.Id);
				case QuestCategory.Battle:
					// A battle or story node with no matching player quest is not complete, as
					// IsAvailable finds it not available.
					var quest = PlayerQuests.FirstOrDefault(q => q.Id == node.Id);
					return quest != null && quest.IsCompleted;
				case QuestCategory.Story:
					var storyQuest = PlayerQuests.FirstOrDefault(q => q.Id == node.Id);
					return storyQuest != null && storyQuest.IsCompleted;
				case QuestCategory.Zone:
					return IsZoneComplete(node.Id);
				default: return false;
			}
		}

		/// <summary>
		/// Returns the sibling whose Index is one lower, so the first child gets null.
		/// </summary>
		public QuestNode Previous(QuestNode node)
		{
			return node.Parent.GetChildren().FirstOrDefault(n => n.Index == (node.Index - 1));
		}

		public bool IsAvailable(QuestNode node)
		{
			// A battle or story node is available only when its player quest exists and the quest
			// named in its first qualification, if it has one, is completed.
			if (node.Category == QuestCategory.Battle || node.Category == QuestCategory.Story)
			{
				var quest = PlayerQuests.FirstOrDefault(q => q.Id == node.Id);
				if (quest == null)
				{
					return false;
				}
				if (quest.OtherQuestQualifications.Count > 0)
				{
					var required = PlayerQuests.FirstOrDefault(q => q.Id == quest.OtherQuestQualifications.First().RequiredQuestId);
					return required.IsCompleted;
				}
				return true;
			}

			// A book, chapter or zone is available when it is first among its siblings or its
			// previous sibling is complete; any other category gives false.
			var before = Previous(node);
			if (before == null) return true;

			switch (node.Category)
			{
				case QuestCategory.Book:
					return IsBookComplete(before.Id);
				case QuestCategory.Chapter:
					return IsChapterComplete(before.Id);
				case QuestCategory.Zone:
					return IsZoneComplete(before.Id);
			}
			return false;
		}

		/// <summary>
		/// True when any zone that is the node itself, its child or its grandchild has player
		/// quests, so it works for zones, chapters and books alike.
		/// </summary>
		public bool HasQuests(QuestNode node) {
			List<QuestNode> zones = QuestNodes.FindByCategory(QuestCategory.Zone);
			QuestNode zone = null;
			for (int i = 0; i < zones.Count; ++i) {
				zone = zones [i];
				if (zone == node || zone.Parent == node || zone.Parent.Parent == node) {
					if (QuestsForZone (zone.Id).Count > 0) {
						return true;
					}
				}
			}
			return false;
		}

		public bool IsZoneComplete(string zoneId)
		{
			// An unknown zone id gives false rather than throwing.
			var node = QuestNodes.GetNodes().FirstOrDefault(n => n.Id == zoneId);
			if (node == null) { 
				return false;
			}

			var quests = QuestsForZone(node.Id);
			// An empty zone counts as complete, so chapters and books without quests also count as
			// complete and do not block the next node's IsAvailable.
			if (quests.Count == 0) {
				return true;
			}

			var completed = quests.Count(q => q.IsCompleted);
			if (completed >= quests.Count)
			{
				return true;
			}
			return false;
		}

		public bool IsChapterComplete(string chapterId)
		{
			// First throws InvalidOperationException for an unknown id, unlike IsZoneComplete.
			var zones = QuestNodes.GetNodes().First(n => n.Id == chapterId).GetChildren();
			for (int i = 0; i < zones.Count; i++) {
				if (!IsZoneComplete (zones [i].Id)) {
					return false;
				}
			} 

			return true;
		}

		public bool IsBookComplete(string bookId)
		{
			var chapters = QuestNodes.GetNodes().First(n => n.Id == bookId).GetChildren();
			for (int i = 0; i < chapters.Count; i++) {
				if (!IsChapterComplete (chapters [i].Id)) {
					return false;
				}
			} 

			return true;
		}

		private void AddContent()
		{
			// Keyed by the zone's position i in Sequence order, holding each non-empty zone's
			// sorted names, so a first quest can find the last quest of the nearest earlier
			// non-empty zone.
			var names = new Dictionary<int, List<string>> ();
			int count = 0;
			List<QuestNode> zones = QuestNodes.FindByCategory(QuestCategory.Zone).OrderBy(n => n.Sequence).ToList();
			for (int i = 0; i < zones.Count; i++)
			{
				var zone = zones [i];
				var encounters = EncounterDatas.Where(d => EncounterNameToZoneId(d.name) == zone.Id).ToList();
				var stories = Stories.Where(d => EncounterNameToZoneId(d) == zone.Id).ToList();
				var zoneQuestNames = encounters.Select(d => d.name).ToList();
				zoneQuestNames.AddRange(stories);

				if (zoneQuestNames.Count < 1) {
					continue;
				}

				// Sorts numerically by battle number, so "B1-C1-Z1-2" comes before "B1-C1-Z1-10".
				zoneQuestNames = zoneQuestNames.OrderBy(n => GetBattleNumber(n)).ToList();
				// The current zone is added before the loop, so names.Count > 1 below means an
				// earlier non-empty zone exists.
				names [i] = zoneQuestNames;
				for (int j = 0; j < zoneQuestNames.Count; j++)
				{
					var encounter = encounters.FirstOrDefault(d => d.name == zoneQuestNames[j]);
					var quest = Quest.CreateOther(zoneQuestNames[j], zoneQuestNames[j]);
					quest.AutoGenerated = true;
					// Order counts up across all zones, so quests end up numbered in one global
					// sequence.
					quest.Order = count;
					count++;
					// Each later quest in a zone requires the one before it, giving one chain
					// through the zone.
					if (j > 0)
					{
						var qualification = new OtherQuestQualification();
						qualification.RequiredQuestId = zoneQuestNames[j - 1];
						quest.OtherQuestQualifications.Add(qualification);
					}
					else if (names.Count > 1)
					{
						var qualification = new OtherQuestQualification();
						//find the last of the last list, that's the last quest of previous zone
						var prevIndex = names.Keys.Where(k => k < i).OrderBy(k => k).Last();
						var lastQuests = names[prevIndex];
						qualification.RequiredQuestId = lastQuests.Last();
						quest.OtherQuestQualifications.Add(qualification);
					}

					// A name found among the encounters becomes a Battle quest that needs one win
					// of that game; a story name becomes a Story quest finished by client
					// confirmation.
					if (encounter != null)
					{
						quest.DisplayName = encounter.DisplayName;
						quest.Description = encounter.Description;
						quest.Category = QuestCategory.Battle;
						quest.EncounterName = encounter.name;
						var objective = new GamesWonObjective(zoneQuestNames[j]);
						objective.GameName = encounter.name;
						objective.QuantityRequired = 1;
						quest.GamesWonObjectives.Add(objective);
					}
					else
					{
						quest.Category = QuestCategory.Story;
						var objective = new ClientConfirmObjective(zoneQuestNames[j]);
						quest.ClientConfirmObjectives.Add(objective);
					}

					var parts = zoneQuestNames[j].Split('-');
					var battleNumber = int.Parse(parts[3]);
					// The node's id is the quest name, and IsComplete and IsAvailable match player
					// quests whose Id equals that id.
					var node = new QuestNode(zoneQuestNames[j], quest.Description, quest.Category);
					QuestNodes.AddChild(zone, node);
					Quests.Add(quest);
				}

			}
		}

	}
}
