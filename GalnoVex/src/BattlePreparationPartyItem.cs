/*
 * One selectable player row: holds a GameInstall, shows its nickname and level, and reports clicks
 * through the delegate passed to Setup. Selection only flips the highlight between white and
 * clear; the caller decides whether a click may toggle it.
 */
using MeldaRa;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
	public class BattlePreparationPartyItem : MonoBehaviour
	{
		public OnItemClickedEvent OnItemClicked;
		public delegate void OnItemClickedEvent(BattlePreparationPartyItem partyItem);

		[SerializeField, Header("Components")] private Button itemButton;
		[SerializeField] private Image selectedImage;
		[SerializeField] private Text bonusPointsText;
		[SerializeField] private Text levelText;
		[SerializeField] private Text nameText;

		private int level;
		private bool selected;

		public GameInstall GameInstall { get; private set; }

		public string Name
		{
			get { return nameText.text; }
			set { nameText.text = value; }
		}

		public int Level
		{
			get { return level; }
			set
			{
				level = value;
				// e.g. level 12 shows "Lv 12".
				levelText.text = $"Lv {level}";
			}
		}

		public bool Selected
		{
			get { return selected; }
			set
			{
				selected = value;
				selectedImage.color = selected ? Color.white : Color.clear;
			}
		}

		public void Setup(GameInstall friend, OnItemClickedEvent onItemClicked)
		{   
			GameInstall = friend;
			Level = friend.Level;
			Name = friend.Nickname;
			OnItemClicked = onItemClicked;
		}

		public void SelectItem()
		{
			Selected = !Selected;
		}

		private void Awake()
		{
			// The listener calls whatever OnItemClicked holds at click time. Setup must therefore
			// run before the first click, or Invoke on the null delegate throws.
			itemButton.onClick.AddListener(() => { OnItemClicked.Invoke(this); });
		}
	}
}
