/*
 * Shows current over max as a fill, either through the image's fill amount or by scaling its
 * transform on one axis, and optionally as text in whole percent or as the raw pair.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
	public class SimpleProgressBar : MonoBehaviour
	{
		#region Inspector
		[SerializeField] private Image FillImage;
		[SerializeField] private Text ValueText;
		[SerializeField] private bool DisplayTextAsPercentageInteger;
		[SerializeField] private bool UseLocalScale;
		[SerializeField] private bool UseHorizontalLocalScale;
		#endregion
		
		public void UpdateDisplay(float current, float max)
		{
			// Not clamped: current above max gives more than 1, and max 0 gives infinity or NaN.
			float progress = current / max;
			if (ValueText != null)
			{
				string displayText;
				if (DisplayTextAsPercentageInteger)
				{
					// Rounded up, so 3 of 200 (1.5%) shows 2.
					displayText = string.Format("{0}", Mathf.CeilToInt(progress * 100f));
				}
				else
				{
					displayText = string.Format("{0}/{1}", current, max);
				}
				ValueText.text = displayText;
			}
			
			if (UseLocalScale)
			{
				if (UseHorizontalLocalScale)
				{
					FillImage.transform.localScale = new Vector2(progress, FillImage.transform.localScale.y);
				}
				else
				{
					FillImage.transform.localScale = new Vector2(FillImage.transform.localScale.x, progress);
				}
			}
			else
			{
				FillImage.fillAmount = progress;
			}
		}
	}
}
