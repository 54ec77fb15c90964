/*
 * Shows the friends hub header: a back button that returns to the Home scene, a badge counting
 * pending friend-request notifications, and the player's own short id. The badge is filled once in
 * Awake and then refreshed through the notification list event, which is subscribed only while the
 * object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
	public class ControlHubFriendsController : MonoBehaviour 
	{
		[SerializeField]
		private Button backButton;

		[SerializeField]
		private NotificationBubbleItem invitesNotificationBubble;

		[SerializeField]
		private Text MyFriendId;

	
		private void OnBackClicked()
		{
			SceneLoader.Instance.LoadScene(SceneName.Home);
		}

		private void OnNotificationListUpdated()
		{
			int friendNotificationsCount = LocalNotificationController.Instance.GetFriendRequestNotifications().Count;
			Debug.Log("OnNotificationListUpdated:friendNotificationsCount: " + friendNotificationsCount);

			invitesNotificationBubble.Show(friendNotificationsCount);
		}

		private void Awake()
		{
			backButton.onClick.AddListener(OnBackClicked);
			OnNotificationListUpdated();
			// The label is the short id with a fixed "FID:" prefix, so an id of ABC12 reads
			// FID:ABC12.
			MyFriendId.text = "FID:" + ClientContext.Default().GameInstalls.GetCurrent().ShortId;
		}

		private void OnEnable()
		{
			LocalNotificationController.Instance.onNotificationListUpdated += OnNotificationListUpdated;
		}

		private void OnDisable()
		{
			LocalNotificationController.Instance.onNotificationListUpdated -= OnNotificationListUpdated;
		}
	}
}
