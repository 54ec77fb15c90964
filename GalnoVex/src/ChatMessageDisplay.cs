using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
	/// <summary>
	/// One chat bubble style (own, other or alert) of a ChatDisplayItem; the item fills it in.
	/// </summary>
	public class ChatMessageDisplay : MonoBehaviour
	{
		public Text NicknameText;
		public Text MessageText;
		public Text TimeText;
		public Image AvatarImage;
		public RectExpandWithText BubbleRectExpand;
	}
}
