/*
 * Shows one battle node of the group finder's quest tree as a zone button. Availability decides
 * whether it can be clicked; an unavailable node is dimmed to half alpha. Completion switches the
 * background sprite, shows a tick and changes the text colour. Select highlights the chosen item,
 * and clicks report the item itself.
 */
using MeldaRa;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
	public class GroupFinderZoneItemDisplay : MonoBehaviour
	{
		[SerializeField] private Button Button;
		[SerializeField] private Image BgImage;
		[SerializeField] private Image TickImage;
		[SerializeField] private Text ZoneText;
		[SerializeField] private Sprite NormalBgSprite;
		[SerializeField] private Sprite CompletedBgSprite;
		[SerializeField] private CanvasGroup CanvasGroup;

		public QuestNode BattleNode { get; private set; }

		public delegate void OnBattleItemSelectedEvent(GroupFinderZoneItemDisplay item);

		/// <summary>
		/// Starts as an empty handler, so a click with no subscriber does nothing.
		/// </summary>
		public OnBattleItemSelectedEvent OnBattleItemSelected = item => { };

		public void Setup(QuestNode battleNode)
		{
			BattleNode = battleNode;

			var isCompleted = GroupFinderController.QuestTree.IsComplete(battleNode);
			var isAvailable = GroupFinderController.QuestTree.IsAvailable(battleNode);

			Button.interactable = isAvailable;
			CanvasGroup.alpha = isAvailable ? 1f : 0.5f;

			BgImage.sprite = isCompleted ? CompletedBgSprite : NormalBgSprite;
			TickImage.gameObject.SetActive(isCompleted);

			ZoneText.color = isCompleted ? "BBBD68FF".HexToColor() : "B4B4B4FF".HexToColor();
			// e.g. zone 2, battle 3 reads "ZONE 2 - 3".
			ZoneText.text = $"ZONE {battleNode.GetBattleZoneNumber()} - {QuestTree.GetBattleNumber(battleNode.Id)}";
		}

		public void Select(bool state)
		{
			BgImage.color = state ? Color.red : Color.white;
			// Grows the selected item to 110% in x and y, keeping z at 1.
			transform.localScale = state ? new Vector3(1.1f, 1.1f, 1f) : new Vector3(1, 1, 1);
		}

		private void Awake()
		{
			Button.onClick.AddListener(() => { OnBattleItemSelected.Invoke(this); });
		}
	}
}
