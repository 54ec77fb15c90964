using System.Collections.Generic;
using System.Linq;
using MeldaRa;
using MeldaRa.Quests;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
	/// <summary>
	/// Panel over the story tab listing the battles and stories of one zone, one QuestsBattleItem
	/// per zone node that the player has a quest for. The close button hides it.
	/// </summary>
	public class QuestsBattlePanel : MonoBehaviour
	{
		[SerializeField]
		private Text TitleText;
		[SerializeField]
		private Button CloseButton;
		/// <summary>
		/// Template item; clones go under its parent.
		/// </summary>
		[SerializeField]
		private QuestsBattleItem ItemPrefab;

		private List<QuestsBattleItem> Items = new List<QuestsBattleItem>();

		public void Show(int chapterNumber, QuestNode zoneNode, QuestTree questTree, PlayerQuests playerQuests, List<StoryController> storyPrefabs, QuestsBattleItem.OnSelectedEvent onItemSelected)
		{
			gameObject.SetActive(true);
			TitleText.text = string.Format("CHAPTER {0} - {1}", chapterNumber, zoneNode.Name);

			foreach (var item in Items)
			{
				Destroy(item.gameObject);
			}
			Items.Clear();

			foreach (QuestNode node in zoneNode.GetChildren())
			{
				Quest quest = playerQuests.Quests.FirstOrDefault(q => q.Id == node.Id);
				if (quest == null)
				{
					continue;
				}

				var item = Instantiate(ItemPrefab, ItemPrefab.transform.parent);
				item.gameObject.SetActive(true);
				item.SetupItem(quest, storyPrefabs, questTree.IsAvailable(node), quest.IsCompleted, onItemSelected);
				Items.Add(item);
			}
		}

		private void Awake()
		{
			CloseButton.onClick.AddListener(() => gameObject.SetActive(false));
		}
	}
}
