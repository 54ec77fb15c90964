/*
 * Runs the party picker. On enable it shows a loading panel and asks the player data manager for
 * friends; the reply builds one row per friend, then one per stranger. Clicking a row toggles it
 * unless three are already selected, and the count label shows selected rows as "n/3". The sort
 * button cycles through the sorters registered in Awake, reorders the row list and mirrors that
 * order in the scroll content. The party-type selector shows an overlay object for every type but
 * custom party.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using MeldaRa;

namespace GalnoVex
{
	public class BattlePreparationPartySelection : MonoBehaviour
	{
		[SerializeField] private Transform scrollContent;
		[SerializeField] private BattlePreparationPartyItem itemPrefab;
		[SerializeField] private Button sortButton;
		[SerializeField] private Text sortButtonText;

		[SerializeField] private Text countText;
		[SerializeField] private Transform loadingPanel;
		[SerializeField] private BattlePreparationPartyTypeSelector radioButtonSelector;
		[SerializeField] private GameObject inactiveObject;

		/// <summary>
		/// Persists across repopulations, so a rebuilt list is sorted with the last chosen sorter;
		/// it indexes sortEnumValues.
		/// </summary>
		private int currentSorterIndex;
		private Dictionary<GameInstallSortEnum, Action> sortActions = new Dictionary<GameInstallSortEnum, Action>();
		private List<BattlePreparationPartyItem> activeItems = new List<BattlePreparationPartyItem>();
		/// <summary>
		/// Filled in Awake from the keys of sortActions; the sort button steps through it by
		/// position.
		/// </summary>
		private List<GameInstallSortEnum> sortEnumValues = new List<GameInstallSortEnum>();

		private int selectedPartyCount;

		private int SelectedPartyCount
		{
			get { return selectedPartyCount; }
			set
			{
				selectedPartyCount = value;
				// e.g. two selected rows show "2/3".
				countText.text = string.Format("{0}/3", selectedPartyCount);
			}
		}

		public void PopulatePartyList(List<GameInstall> friends, List<GameInstall> strangers)
		{
			ClearPartyList();
			foreach (var friend in friends.Concat(strangers))
			{
				var item = Instantiate(itemPrefab);
				item.transform.SetParent(scrollContent);
				item.transform.localScale = Vector3.one;
				item.Setup(friend, OnPartyItemClicked);
				activeItems.Add(item);
			}
			// Sorting replaces the friends-then-strangers order. The count is taken from the new
			// rows, since the old ones were destroyed.
			SortByCurrentSorter();
			UpdateSelectedPartyCount();
		}
		
		public void Loading(bool state)
		{
			loadingPanel.gameObject.SetActive(state);
			// Sorting is blocked while the list is loading.
			sortButton.interactable = !state;
		}
		
		public BattlePreparationPartyType GetPartyType()
		{
			return radioButtonSelector.GetPartyType();
		}

		public List<GameInstall> GetSelectedFriends()
		{
			var selectedFriends = new List<GameInstall>();
			foreach (var item in activeItems)
			{
				if (item.Selected)
					selectedFriends.Add(item.GameInstall);
			}

			return selectedFriends;
		}


		private void OnPartyItemClicked(BattlePreparationPartyItem partyItem)
		{
			// A new selection is allowed only while fewer than three are selected, but deselecting
			// is always allowed. With three selected, clicking an unselected row leaves it
			// unselected and the count stays 3.
			if (selectedPartyCount < 3 || partyItem.Selected)
			{
				partyItem.SelectItem();
			}

			UpdateSelectedPartyCount();
		}

		private void UpdateSelectedPartyCount()
		{
			// Recounted from the rows each time rather than kept as a running tally.
			SelectedPartyCount = activeItems.Count(item => item.Selected);
		}

		private void Awake()
		{
			sortActions.Add(GameInstallSortEnum.Name, SortByName);
			sortActions.Add(GameInstallSortEnum.Level, SortByLevel);
			sortActions.Add(GameInstallSortEnum.Bonus, SortByBonus);
			sortActions.Add(GameInstallSortEnum.Online, SortByOnline);
			
			foreach (var action in sortActions)
			{
				sortEnumValues.Add(action.Key);
			}

			sortButton.onClick.AddListener(OnPartySortButtonClicked);
			
			radioButtonSelector.OnRadioButtonSelected += OnRadioButtonSelected;
		}

		/// <summary>
		/// The list shows the player's friends and the other players the server answers with them,
		/// loading until they come.
		/// </summary>
		private void OnEnable()
		{
			Loading(true);
			// The handler is attached before the request so a reply raised during GetFriends is
			// still caught.
			ClientContext.Default().PlayerDataManager.OnGetFriends += OnGetFriends;
			ClientContext.Default().PlayerDataManager.GetFriends();
		}

		private void OnGetFriends(IEnumerable<GameInstall> friends, IEnumerable<GameInstall> strangers)
		{
			// Detaching on the first reply means each enable fills the list once.
			ClientContext.Default().PlayerDataManager.OnGetFriends -= OnGetFriends;
			Loading(false);
			PopulatePartyList(friends.ToList(), strangers.ToList());
		}

		private void OnRadioButtonSelected(RadioButton radioButton)
		{
			var battlePartyType = radioButtonSelector.GetPartyType();
			// The overlay is shown for OpenToAll and FriendsAndGuild and hidden for CustomParty.
			inactiveObject.gameObject.SetActive(battlePartyType != BattlePreparationPartyType.CustomParty);
		}

		private void ClearPartyList()
		{
			foreach (var item in activeItems)
			{
				Destroy(item.gameObject);
			}

			activeItems.Clear();
		}

		private void OnPartySortButtonClicked()
		{
			currentSorterIndex++;
			// Wraps around: with four sorters, index 3 steps to 4 and resets to 0.
			if (currentSorterIndex >= sortEnumValues.Count)
			{
				currentSorterIndex = 0;
			}

			SortByCurrentSorter();
		}

		private void SortByCurrentSorter()
		{
			var sortEnum = sortEnumValues[currentSorterIndex];
			sortActions[sortEnum].Invoke();
			RepositionItemsBasedOnListOrder();

			// The label shows the enum name of the active sorter, e.g. "Level".
			sortButtonText.text = sortEnum.ToString();
		}

		private void SortByName()
		{
			// Ascending by the shown nickname, using culture-sensitive string comparison.
			activeItems.Sort((x, y) => x.Name.CompareTo(y.Name));
		}

		private void SortByLevel()
		{
			// Ascending by level, lowest first.
			activeItems.Sort((x, y) => x.Level.CompareTo(y.Level));
		}

		private void SortByBonus()
		{
		}

		private void SortByOnline()
		{
		}

		private void RepositionItemsBasedOnListOrder()
		{
			// Moving each row to the end in list order leaves the scroll content in list order:
			// rows [C, A, B] end as children C, A, B.
			activeItems.ForEach(item => { item.transform.SetAsLastSibling(); });
		}
	}
}
