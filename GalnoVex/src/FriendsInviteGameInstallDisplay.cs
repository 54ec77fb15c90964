/*
 * An incoming friend-request row. Setup stores the request's message id next to the sender's
 * install. Accept sends that id to PlayerMessageManager, while deny only marks the local
 * notification ignored. In both cases the row destroys itself at once.
 */
using MeldaRa;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
	public class FriendsInviteGameInstallDisplay : GameInstallDisplay
	{
		[SerializeField]
		private Button acceptButton;

		[SerializeField]
		private Button denyButton;

		private string messageId;

		public void Setup(GameInstall gameInstall, string id)
		{
			base.Setup(gameInstall);

			messageId = id;
		}

		private void Awake()
		{
			acceptButton.onClick.AddListener(OnAcceptButtonClicked);
			denyButton.onClick.AddListener(OnDenyButtonClicked);
		}

		private void OnAcceptButtonClicked()
		{
			ClientContext.Default().PlayerMessageManager.AcceptFrendRequest(messageId);
		
			Destroy(gameObject);
		}

		private void OnDenyButtonClicked()
		{
			LocalNotificationController.Instance.IgnoreNotification(messageId);

			Destroy(gameObject);
		}
	}
}
