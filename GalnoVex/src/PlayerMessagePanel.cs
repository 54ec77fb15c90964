using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
	/// <summary>
	/// One message row of PlayerMessagingController; AcceptInvite is shown for friend invites.
	/// </summary>
	public class PlayerMessagePanel : MonoBehaviour
	{
		public Text From;
		public Text Message;
		public Button AcceptInvite;
	}
}
