using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
	/// <summary>
	/// Count badge: shown with the count while it is above zero, hidden at zero.
	/// </summary>
	public class NotificationBubbleItem : MonoBehaviour
	{
		[SerializeField]
		private Text CountText;

		public void Show(int count)
		{
			CountText.text = count.ToString();
			gameObject.SetActive(count > 0);
		}
	}
}
