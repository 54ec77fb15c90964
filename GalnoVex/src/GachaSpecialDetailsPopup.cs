/*
 * A popup that is shown with a time-left text and hides itself again when its close button is
 * clicked.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
	public class GachaSpecialDetailsPopup : MonoBehaviour
	{
		[SerializeField]
		private Button CloseButton;

		[SerializeField]
		private Text TimeLeftText;

		[SerializeField]
		private Text DescriptionText;

		[SerializeField]
		private List<MyCardDisplay> FeaturedCardDisplays;

		public void Show(string timeLeftText, string description, List<string> featuredCardIds)
		{
			base.gameObject.SetActive(true);
			TimeLeftText.text = timeLeftText;
		}

		private void Awake()
		{
			CloseButton.onClick.AddListener(delegate
			{
				base.gameObject.SetActive(false);
			});
		}
	}
}
