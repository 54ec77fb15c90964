using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
	/// <summary>
	/// Switches between the tabs of a screen: TabButtons[i] activates Tabs[i] and deactivates the
	/// others, and the active tab's button shows ActiveTabSprite. StartingTabIndex is activated in
	/// Start.
	/// </summary>
	public class TabSelectorController : MonoBehaviour
	{
		[SerializeField]
		private List<TabController> Tabs;
		[SerializeField]
		private List<Button> TabButtons;
		[SerializeField]
		private Sprite ActiveTabSprite;
		[SerializeField]
		private Sprite InactiveTabSprite;
		[SerializeField]
		private int StartingTabIndex;

		/// <summary>
		/// -1 until a tab has been activated.
		/// </summary>
		private int activeTabIndex = -1;

		/// <summary>
		/// Activates the tab even when it is already the active one, so its OnActivated runs again.
		/// </summary>
		public void ForceTabActivated(int index)
		{
			activeTabIndex = index;

			for (int i = 0; i < Tabs.Count; i++)
			{
				if (i != index)
				{
					Tabs[i].Deactivate();
				}
			}

			for (int i = 0; i < TabButtons.Count; i++)
			{
				TabButtons[i].image.sprite = i == index ? ActiveTabSprite : InactiveTabSprite;
			}

			// The others are deactivated first, so a tab sharing objects with them ends up shown.
			Tabs[index].Activate();
		}

		private void OnTabButtonClicked(int index)
		{
			// Clicking the tab already shown does nothing.
			if (index != activeTabIndex)
			{
				ForceTabActivated(index);
			}
		}

		private void Awake()
		{
			for (int i = 0; i < TabButtons.Count; i++)
			{
				int index = i;
				TabButtons[i].onClick.AddListener(() => OnTabButtonClicked(index));
			}
		}

		private void Start()
		{
			// A tab already forced before Start stays active.
			if (activeTabIndex < 0)
			{
				ForceTabActivated(StartingTabIndex);
			}
		}
	}
}
