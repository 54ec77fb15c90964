using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
	/// <summary>
	/// Sets this rect's height to the height its target text needs, plus Padding.
	/// </summary>
	public class RectExpandWithText : MonoBehaviour
	{
		[SerializeField]
		private Text TargetText;
		[SerializeField]
		private float Padding;

		public void SetTargetText(Text text)
		{
			TargetText = text;
		}

		public void Execute()
		{
			var rectTransform = (RectTransform)transform;
			rectTransform.sizeDelta = new Vector2(rectTransform.sizeDelta.x, TargetText.preferredHeight + Padding);
		}
	}
}
