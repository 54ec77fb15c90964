/*
 * A search result row. Setup shows the add button only when the player is neither already a friend
 * nor has a pending request; otherwise a status label shows, with "already friends" taking
 * precedence. Clicking add subscribes to the manager's response event, then sends a friend request
 * with an empty message. The next response received unsubscribes. On success the row swaps the
 * button for "pending request"; on failure it passes the error to the callback given in Setup.
 */
using MeldaRa;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
	public class FriendsSearchGameInstallDisplay : GameInstallDisplay
	{
		[SerializeField]
		private Button addButton;

		[SerializeField]
		private Text pendingStatusText;

		public delegate void OnPlayerMessageResponseFailed(string error);
		public OnPlayerMessageResponseFailed onPlayerMessageResponseFailed;

		public void Setup(GameInstall gameInstall, bool alreadyFriends, bool pendingFriendRequest, OnPlayerMessageResponseFailed onAddResponseError)
		{
			base.Setup(gameInstall);

			bool addButtonVisible = !(alreadyFriends || pendingFriendRequest);
			addButton.gameObject.SetActive(addButtonVisible);
			pendingStatusText.gameObject.SetActive(!addButtonVisible);
			pendingStatusText.text = alreadyFriends ? "already friends" : "pending request";

			onPlayerMessageResponseFailed = onAddResponseError;
		}

		private void Awake()
		{
			addButton.onClick.AddListener(OnAddButtonClicked);
		}

		private void OnAddButtonClicked()
		{
			ClientContext.Default().PlayerMessageManager.OnPlayerMessageResponse += OnPlayerMessageResponse;
			ClientContext.Default().PlayerMessageManager.SendFriendRequest(GameInstall.ShortId, string.Empty);
		}

		private void OnPlayerMessageResponse(PlayerMessageResponse response)
		{
			ClientContext.Default().PlayerMessageManager.OnPlayerMessageResponse -= OnPlayerMessageResponse;

			if (response.PlayerMessageResult == PlayerMessageResult.Success)
			{
				addButton.gameObject.SetActive(false);
				pendingStatusText.gameObject.SetActive(true);
				pendingStatusText.text = "pending request";
			}
			else
			{
				onPlayerMessageResponseFailed(response.Error);
			}
		}
	}
}
