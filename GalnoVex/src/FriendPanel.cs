using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
	/// <summary>
	/// One friend row of PlayerMessagingController.
	/// </summary>
	public class FriendPanel : MonoBehaviour
	{
		public Text FriendId;
	}
}
