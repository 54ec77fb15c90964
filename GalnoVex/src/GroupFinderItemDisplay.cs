/*
 * Shows one open game in the group finder and reports its GameMeta when its button is clicked. A
 * game whose name matches a quest with no event id counts as a battle and shows the encounter's
 * display name on the blue sprite. Anything else shows the raw game name on green. The first
 * player of the first team is shown as the creator; player count and elapsed time come from that
 * team and the creation time.
 */
using System;
using MeldaRa;
using MeldaRa.Quests;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
	public class GroupFinderItemDisplay : MonoBehaviour
	{
		[SerializeField] private Button Button;
		[SerializeField] private Text BattleNameText;
		[SerializeField] private Text CreatorNameText;
		[SerializeField] private Image CreatorAvatarImage;
		[SerializeField] private Text PlayerCountText;
		[SerializeField] private Text GameElapsedDurationText;
		[SerializeField] private Image CustomPartyImage;
		[SerializeField] private Sprite GreenButtonSprite;
		[SerializeField] private Sprite BlueButtonSprite;
		[SerializeField] private Sprite CustomPartyBlueSprite;
		[SerializeField] private Sprite CustomPartyGreenSprite;

		public GameMeta GameMeta { get; private set; }

		public delegate void OnItemSelectedEvent(GameMeta gameMeta);

		/// <summary>
		/// Starts as an empty handler, so a click with no subscriber does nothing instead of
		/// throwing.
		/// </summary>
		public OnItemSelectedEvent OnItemSelected = gameMeta => { };

		public void Setup(GameMeta gameMeta)
		{
			GameMeta = gameMeta;
			Quest quest = StaticData.GetQuestByName(gameMeta.GameName);
			bool isBattle = quest != null && string.IsNullOrEmpty(quest.EventId);
			if (isBattle)
			{
				EncounterData encounter = StaticData.GetEncounterByName(quest.EncounterName);
				BattleNameText.text = encounter.DisplayName;
			}
			else
			{
				BattleNameText.text = gameMeta.GameName;
			}
			
			
			GameInstall creator = gameMeta.TeamsMeta.Teams[0].Players[0];
			CreatorNameText.text = creator.Nickname;
			CreatorAvatarImage.sprite = DynamicUI.Instance.GetCharacterSpriteByPortraitId(creator.PortraitId, ImageVariant.Circle);

			Button.image.sprite = isBattle ? BlueButtonSprite : GreenButtonSprite;
			
			CustomPartyImage.gameObject.SetActive(false);
			
			// e.g. two players in a team limited to four show "2/4".
			PlayerCountText.text = $"{gameMeta.TeamsMeta.Teams[0].Players.Count}/{ gameMeta.TeamsMeta.Teams[0].PlayerLimit}";
			var createdAt = DateTimeUtil.FromUnixTimeMilliseconds(gameMeta.CreatedAt);
			var elapsedTime = DateTime.Now - createdAt;
			// Only the minute and second parts of the span are shown, so 1 h 5 min 7 s reads "05 :
			// 07".
			GameElapsedDurationText.text = $"{elapsedTime.Minutes:00} : {elapsedTime.Seconds:00}";
		}

		private void Awake()
		{
			Button.onClick.AddListener(() => { OnItemSelected.Invoke(GameMeta); });
		}
	}
}
