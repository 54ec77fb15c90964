using System.Collections.Generic;
using MeldaRa;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
	/// <summary>
	/// Guild tab of the chat window. The guild's chat topic is its guild id: activating the tab
	/// asks for the topic's history and rebuilds the list from it, and chat messages to the topic
	/// are added while the tab is shown and counted as unread while it is not, or while the chat
	/// window is closed (its Canvas disabled).
	/// </summary>
	public class ChatGuildTabController : TabController
	{
		/// <summary>
		/// Guild chat messages received since the tab was last activated.
		/// </summary>
		public static int UnreadMessages;

		private const int HistoryCount = 50;

		/// <summary>
		/// Template row; clones go under its parent.
		/// </summary>
		[SerializeField]
		private ChatDisplayItem ItemPrefab;
		[SerializeField]
		private InputField MessageInput;
		[SerializeField]
		private Button SendButton;

		private List<ChatDisplayItem> Items = new List<ChatDisplayItem>();
		private bool IsShown;

		private string Topic
		{
			get { return GameInstalls.Current.GuildId; }
		}

		protected override void OnActivated()
		{
			gameObject.SetActive(true);
			IsShown = true;
			UnreadMessages = 0;
			ClientContext.Default().PlayerMessageManager.ChatHistoryRequest(Topic, HistoryCount);
		}

		protected override void OnDeactivated()
		{
			gameObject.SetActive(false);
			IsShown = false;
		}

		protected override void OnAwake()
		{
			ClientContext.Default().PlayerMessageManager.OnChatHistory += OnChatHistory;
			ClientContext.Default().PlayerMessageManager.OnPlayerMessage += OnPlayerMessage;
			SendButton.onClick.AddListener(OnSendButtonClicked);
		}

		protected override void OnDestroy()
		{
			ClientContext.Default().PlayerMessageManager.OnChatHistory -= OnChatHistory;
			ClientContext.Default().PlayerMessageManager.OnPlayerMessage -= OnPlayerMessage;
		}

		private void OnSendButtonClicked()
		{
			// Nothing is shown until the message comes back from the topic.
			if (!string.IsNullOrEmpty(MessageInput.text))
			{
				ClientContext.Default().PlayerMessageManager.SendChatMessage(Topic, MessageInput.text);
				MessageInput.text = string.Empty;
			}
		}

		private void OnChatHistory(string topic, List<ChatMessage> chatMessages)
		{
			if (topic != Topic)
			{
				return;
			}

			foreach (var item in Items)
			{
				Destroy(item.gameObject);
			}
			Items.Clear();

			foreach (var chatMessage in chatMessages)
			{
				AddItem(chatMessage.PlayerMessage);
			}
		}

		private void OnPlayerMessage(PlayerMessage playerMessage)
		{
			if (playerMessage.To != Topic || (playerMessage.PlayerMessageType != PlayerMessageType.Chat && playerMessage.PlayerMessageType != PlayerMessageType.Notice))
			{
				return;
			}

			if (IsShown && ChatController.Instance.GetComponent<Canvas>().enabled)
			{
				AddItem(playerMessage);
			}
			else
			{
				UnreadMessages++;
			}
		}

		/// <summary>
		/// Notices to the topic show as guild alerts, everything else as a chat bubble.
		/// </summary>
		private void AddItem(PlayerMessage playerMessage)
		{
			var item = Instantiate(ItemPrefab, ItemPrefab.transform.parent);
			item.gameObject.SetActive(true);
			if (playerMessage.PlayerMessageType == PlayerMessageType.Notice)
			{
				item.SetupGuildAlert(playerMessage.Message, playerMessage.SentAt);
			}
			else
			{
				item.Setup(playerMessage.From, playerMessage.ChatFrom, playerMessage.Message, playerMessage.SentAt, playerMessage.FromPortraitId);
			}
			Items.Add(item);
		}
	}
}
