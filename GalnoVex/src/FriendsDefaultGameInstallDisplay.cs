/*
 * A friend list row whose remove button sends a remove-friend request for the displayed install's
 * ShortId.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
	public class FriendsDefaultGameInstallDisplay : GameInstallDisplay
	{
		[SerializeField]
		private Button removeButton;

		private void Awake()
		{
			removeButton.onClick.AddListener(OnRemoveButtonClicked);
		}

		private void OnRemoveButtonClicked()
		{
			ClientContext.Default().PlayerMessageManager.RemoveFriend(GameInstall.ShortId);
		}
	}
}
