/*
 * Lists incoming friend requests. On activation the tab marks friend-invite notifications as seen,
 * then Refresh clears the rows and asks the server for the invites. A FriendRequest player message
 * runs the same refresh. OnGetFriendInvites creates one row per message and pairs it with the
 * sender's install by matching ShortId to message.From.
 */
using MeldaRa;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
	public class FriendsInvitesTabController : TabController
	{
		[SerializeField]
		private Transform contentTransform;
		[SerializeField]
		private FriendsInviteGameInstallDisplay itemPrefab;
		[SerializeField]
		private GameObject loadingGo;

		protected override void OnActivated()
		{
			gameObject.SetActive(true);

			LocalNotificationController.Instance.FriendInvitesSeen();

			Refresh();
		}

		protected override void OnDeactivated()
		{
			gameObject.SetActive(false);
		}

		protected override void OnAwake()
		{
			ClientContext.Default().PlayerMessageManager.OnPlayerMessage += OnPlayerMessage;
		}

		protected override void OnDestroy()
		{
			ClientContext.Default().PlayerMessageManager.OnPlayerMessage -= OnPlayerMessage;
		}

		private void Refresh()
		{
			loadingGo.SetActive(true);

			ClearList();

			ServerWrapper.Instance.PlayerDataManagerWrapper.GetFriendInvites(OnGetFriendInvites);
		}

		private void ClearList()
		{
			foreach (Transform child in contentTransform)
			{
				Destroy(child.gameObject);
			}
		}

		private void OnPlayerMessage(PlayerMessage playerMessage)
		{
			switch (playerMessage.PlayerMessageType)
			{
				// No other message type refreshes this list.
				case PlayerMessageType.FriendRequest:
				{
					Refresh();
					break;
				}
			}
		}

		private void OnGetFriendInvites(System.Collections.Generic.IEnumerable<PlayerMessage> messages, System.Collections.Generic.IEnumerable<GameInstall> gameInstalls)
		{
			loadingGo.SetActive(false);

			foreach (PlayerMessage message in messages)
			{
				FriendsInviteGameInstallDisplay friendsInvite = Instantiate(itemPrefab);
				friendsInvite.transform.SetParent(contentTransform);
				friendsInvite.transform.localScale = Vector3.one;

				// SingleOrDefault returns null when no install matches, and Setup then receives
				// null; it throws if two installs share that ShortId.
				GameInstall gameInstall = gameInstalls.SingleOrDefault(install => install.ShortId == message.From);
				friendsInvite.Setup(gameInstall, message.Id);
			}
		}
	}
}
