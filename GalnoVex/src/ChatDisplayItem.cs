/*
 * Fills one chat row, either a player message or a guild alert, by enabling the matching container
 * and setting its censored text and time. A one-frame coroutine then resizes the row and the
 * bubble to fit the text.
 */
using System;
using System.Collections;
using MeldaRa;
using UnityEngine;

namespace GalnoVex
{
	public class ChatDisplayItem : MonoBehaviour
	{
		[SerializeField] private ChatMessageDisplay MeChatMessageContainer;
		[SerializeField] private ChatMessageDisplay OtherChatMessageContainer;
		[SerializeField] private ChatMessageDisplay AlertChatMessageContainer;
		[SerializeField] private RectExpandWithText RectExpand;

		public long SentAt { get; private set; }

		public void Setup(string shortId, string nickname, string message, long sentAt, string fromPortraitId)
		{
			SentAt = sentAt;

			// Messages whose shortId matches this install's own ShortId use the "me" layout; all
			// others use the "other" layout.
			var chatMessageDisplay = shortId == GameInstalls.Current.ShortId ? MeChatMessageContainer : OtherChatMessageContainer;
			chatMessageDisplay.gameObject.SetActive(true);
			chatMessageDisplay.NicknameText.text = nickname.ToUpper();
			chatMessageDisplay.MessageText.text = CensorService.Instance.CensorText(message);
			chatMessageDisplay.AvatarImage.sprite = DynamicUI.Instance.GetCharacterSpriteByPortraitId(fromPortraitId, ImageVariant.Half);

			// sentAt is in seconds and is multiplied by 1000 to get milliseconds. The hour is
			// shown on a 12-hour clock, so 00:05 shows as "12:05 AM" and 13:07 as "01:07 PM".
			DateTimeOffset sentAtDateTime = DateTimeUtil.FromUnixTimeMilliseconds(sentAt * 1000);
			chatMessageDisplay.TimeText.text = string.Format("{0:00}:{1:00} {2}", 
				sentAtDateTime.Hour % 12 == 0 ? 12 : sentAtDateTime.Hour % 12, 
				sentAtDateTime.Minute,
				sentAtDateTime.Hour < 12 ? "AM" : "PM");

			// The coroutine runs on ChatController, so its life is tied to that object rather than
			// to this item.
			ChatController.Instance.StartCoroutine(WaitOneFrameCo(chatMessageDisplay));
		}

		public void SetupGuildAlert(string message, long sentAt)
		{
			SentAt = sentAt;

			var chatMessageDisplay = AlertChatMessageContainer;
			chatMessageDisplay.gameObject.SetActive(true);
			chatMessageDisplay.MessageText.text = CensorService.Instance.CensorText(message);

			DateTimeOffset sentAtDateTime = DateTimeUtil.FromUnixTimeMilliseconds(sentAt * 1000);
			chatMessageDisplay.TimeText.text = string.Format("{0:00}:{1:00} {2}",
				sentAtDateTime.Hour % 12 == 0 ? 12 : sentAtDateTime.Hour % 12,
				sentAtDateTime.Minute,
				sentAtDateTime.Hour < 12 ? "AM" : "PM");

			ChatController.Instance.StartCoroutine(WaitOneFrameCo(chatMessageDisplay));
		}

		IEnumerator WaitOneFrameCo(ChatMessageDisplay container)
		{
			RectExpand.SetTargetText(container.MessageText);
			// Resizing waits for the end of the frame so that the new text is laid out first. The
			// outer rect expands before the bubble does.
			yield return new WaitForEndOfFrame();
			
			RectExpand.Execute();
			container.BubbleRectExpand.Execute();
		}
	}
}
