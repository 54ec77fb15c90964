using System.Linq;
using MeldaRa.Quests;

namespace GalnoVex
{
	/// <summary>
	/// A quest as the task lists show it: its title, its objective progress and whether its reward
	/// waits to be collected.
	/// </summary>
	public class QuestDisplay
	{
		public QuestDisplay(Quest quest)
		{
			Quest = quest;
		}

		public Quest Quest { get; private set; }

		/// <summary>
		/// The display name, or the quest name when it has none.
		/// </summary>
		public string Title
		{
			get { return string.IsNullOrEmpty(Quest.DisplayName) ? Quest.Name : Quest.DisplayName; }
		}

		/// <summary>
		/// Completed objectives over all objectives, e.g. "1/3". An objective's own completed flag
		/// does not cross the wire, so one counts as done when the quest is completed or, where it
		/// has them, when its CurrentQuantity reaches its QuantityRequired.
		/// </summary>
		public string Progress
		{
			get
			{
				var objectives = Quest.Objectives();
				return string.Format("{0}/{1}", objectives.Count(o => Quest.IsCompleted || QuantityReached(o)), objectives.Count);
			}
		}

		private static bool QuantityReached(QuestObjective objective)
		{
			var current = objective.GetType().GetField("CurrentQuantity");
			var required = objective.GetType().GetField("QuantityRequired");
			return current != null && required != null && (int) current.GetValue(objective) >= (int) required.GetValue(objective);
		}

		/// <summary>
		/// True once the quest is completed and until its reward is collected.
		/// </summary>
		public bool RewardAvailabile()
		{
			return Quest.IsCompleted && !Quest.RewardsCollected;
		}
	}
}
