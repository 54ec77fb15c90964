/*
 * Fills the friends tab with one row per friend fetched from the server. Activation, a
 * RemoveFriend or AcceptFriendRequest player message, or any player message response calls
 * Refresh. Refresh shows a loading marker, destroys the old rows and requests the list.
 * OnGetFriends hides the marker, writes the count against 90 and creates a row per friend. Message
 * subscriptions are added in OnAwake and removed in OnDestroy.
 */
using MeldaRa;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
	public class FriendsFriendTabController : TabController
	{
		[SerializeField]
		private Transform contentTransform;
		[SerializeField]
		private FriendsDefaultGameInstallDisplay itemPrefab;
		[SerializeField]
		private GameObject loadingGo;
		[SerializeField]
		private Text friendsCountText;

		protected override void OnActivated()
		{
			gameObject.SetActive(true);

			Refresh();
		}

		protected override void OnDeactivated()
		{
			gameObject.SetActive(false);
		}

		protected override void OnAwake()
		{
			ClientContext.Default().PlayerMessageManager.OnPlayerMessage += OnPlayerMessage;
			ClientContext.Default().PlayerMessageManager.OnPlayerMessageResponse += OnPlayerMessageResponse;
		}

		protected override void OnDestroy()
		{
			ClientContext.Default().PlayerMessageManager.OnPlayerMessage -= OnPlayerMessage;
			ClientContext.Default().PlayerMessageManager.OnPlayerMessageResponse -= OnPlayerMessageResponse;
		}

		private void Refresh()
		{
			loadingGo.SetActive(true);

			ClearList();

			ServerWrapper.Instance.PlayerDataManagerWrapper.GetFriends(OnGetFriends);
		}

		private void ClearList()
		{
			foreach (Transform child in contentTransform)
			{
				// Destroy takes effect after the current frame, so destroying children while
				// enumerating contentTransform does not skip any.
				Destroy(child.gameObject);
			}
		}

		private void OnPlayerMessage(PlayerMessage playerMessage)
		{
			if (playerMessage.PlayerMessageType == PlayerMessageType.RemoveFriend || playerMessage.PlayerMessageType == PlayerMessageType.AcceptFriendRequest)
			{
				Refresh();
			}
		}

		private void OnPlayerMessageResponse(PlayerMessageResponse response)
		{
			Refresh();
		}

		private void OnGetFriends(IEnumerable<GameInstall> friends)
		{
			loadingGo.SetActive(false);
			// For example, 12 friends shows as "12 / 90 friends".
			friendsCountText.text = string.Format ("{0} / {1} friends", friends.Count(), 90);

			foreach (var inst in friends)
			{
				var friendRow = Instantiate(itemPrefab);
				friendRow.transform.SetParent(contentTransform);
				// SetParent keeps world transform by default, so local scale is reset to one to
				// match the list.
				friendRow.transform.localScale = Vector3.one;

				friendRow.Setup(inst);
			}
		}
	}
}
