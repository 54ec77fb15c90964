using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
	/// <summary>
	/// One task row. The collect button can be pressed only while the reward is available, and it
	/// raises onCollect; the tab sends the request and removes the row.
	/// </summary>
	public class TaskItem : MonoBehaviour
	{
		public delegate void OnCollectEvent(TaskItem taskItem);
		public OnCollectEvent onCollect = taskItem => { };

		[SerializeField]
		private Text NameText;
		[SerializeField]
		private Text DescriptionText;
		[SerializeField]
		private Text ProgressText;
		[SerializeField]
		private Button CollectButton;

		public QuestDisplay QuestDisplay { get; private set; }

		public void Setup(QuestDisplay questDisplay)
		{
			QuestDisplay = questDisplay;
			NameText.text = questDisplay.Title;
			DescriptionText.text = questDisplay.Quest.Description;
			ProgressText.text = questDisplay.Progress;
			CollectButton.interactable = questDisplay.RewardAvailabile();
		}

		private void Awake()
		{
			CollectButton.onClick.AddListener(() => onCollect(this));
		}
	}
}
