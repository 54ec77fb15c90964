/*
 * Keeps one chat canvas that persists across scene loads, shows or hides it on request, and
 * reopens it on the tab stored in ChatTabType.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
	public class ChatController : MonoBehaviour
	{
		public static ChatController Instance;

		[HideInInspector]
		public ChatTabType ChatTabType;

		public TabSelectorController TabSelectorController;
		public Button CloseChatButton;

		private Canvas Canvas;

		public int TotalUnreadMessages()
		{
			// Only the guild tab's unread count is reported here.
			return ChatGuildTabController.UnreadMessages;
		}

		public void ToggleChat()
		{
			Canvas.enabled = !Canvas.enabled;

			if (Canvas.enabled)
			{
				// Reached only when the toggle has just shown the canvas; the selector is forced
				// to the stored tab, and any other ChatTabType value leaves the current tab as it
				// is.
				if (ChatTabType == ChatTabType.Chat)
				{
					TabSelectorController.ForceTabActivated((int)ChatTabType.Chat);
				}
				else if (ChatTabType == ChatTabType.Guild)
				{
					TabSelectorController.ForceTabActivated((int)ChatTabType.Guild);
				}
			}
		}

		public void CloseChat ()
		{
			Canvas.enabled = false;
		}

		private void Awake()
		{
			Instance = this;

			DontDestroyOnLoad(gameObject);

			// The cached Canvas is what ToggleChat and CloseChat use, so neither should run before
			// Awake.
			Canvas = GetComponent<Canvas> ();

			ClientUtils.AddButtonListener(CloseChatButton, () =>
			{
				Canvas.enabled = false;
			}, true);
		}

		private void OnDestroy()
		{
			Instance = null;
		}
	}
}
