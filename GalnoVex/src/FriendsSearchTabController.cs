/*
 * A tab that searches players by the nickname typed into a text field and lists each result as a
 * display item the user can re-sort. Activating the tab and pressing the search button both call
 * Search, which shows the loading indicator, destroys the old items and sends the request to the
 * server wrapper. The OnSearch callback hides the indicator, builds one item per result and
 * applies the current sort. Sorting reorders activeItems and then moves each item's transform so
 * the on-screen order matches the list. SetupSorting in OnAwake must run before any sort, and an
 * add-friend error from any item starts a fresh search.
 */
using GalnoVex;
using MeldaRa;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
    public class FriendsSearchTabController : TabController
    {
        [SerializeField]
        private Transform contentTransform;
        [SerializeField]
        private FriendsSearchGameInstallDisplay itemPrefab;
        [SerializeField]
        private GameObject loadingGo;
        [SerializeField]
        private Button searchButton;
        [SerializeField]
        private Text searchText;
        [SerializeField]
        private Button sortButton;
        [SerializeField]
        private Text sortButtonText;

        /// <summary>
        /// Display items from the latest search. Sorting reorders this list, and
        /// RepositionItemsBasedOnListOrder then copies that order to the transforms.
        /// </summary>
        private List<GameInstallDisplay> activeItems = new List<GameInstallDisplay>();
        /// <summary>
        /// Position in sortEnumValues. It starts at 0, so the first sort is by Name, and it is kept
        /// across searches.
        /// </summary>
        private int currentSorterIndex;

        /// <summary>
        /// Maps each sort option to its method. sortEnumValues keeps the order in which options
        /// were registered, and that order is the one the sort button cycles through.
        /// </summary>
        private Dictionary<GameInstallSortEnum, System.Action> sortActions = new Dictionary<GameInstallSortEnum, System.Action>();
        private List<GameInstallSortEnum> sortEnumValues = new List<GameInstallSortEnum>();

        protected override void OnActivated()
        {
            gameObject.SetActive(true);
            // The results are refreshed every time the tab is shown.
            Search();
        }

        protected override void OnDeactivated()
        {
            gameObject.SetActive(false);
        }

        protected override void OnAwake()
        {
            // This must run before any search, because SortByCurrentSorter indexes sortEnumValues,
            // which stays empty until SetupSorting fills it.
            SetupSorting();
            sortButton.onClick.AddListener(OnSortButtonClicked);
            searchButton.onClick.AddListener(OnSearchButtonClicked);
        }

        private void Search()
        {
            Loading(true);

            ClearList();

            var nickname = searchText.text;
            // The results arrive through OnSearch. The field's text is sent exactly as it stands.
            ServerWrapper.Instance.PlayerDataManagerWrapper.SearchForPlayer(nickname, OnSearch);
        }

        private void ClearList()
        {
            // Destroy takes effect at the end of the frame, so the children can still be
            // enumerated safely inside this loop. activeItems holds separate references and is
            // cleared on its own.
            foreach(Transform t in contentTransform)
            {
                Destroy(t.gameObject);
            }

            activeItems.Clear();
        }

        private void OnSearch(List<System.Tuple<GameInstall, bool, bool>> results)
        {
            Loading(false);

            foreach (var searchResult in results)
            {
                var inst = Instantiate(itemPrefab);
                // SetParent keeps world position by default, which can change the item's scale, so
                // the next line resets localScale.
                inst.transform.SetParent(contentTransform);
                inst.transform.localScale = Vector3.one;
                // The tuple's two bools go straight to Setup, along with the handler that runs if
                // adding a friend fails.
                inst.Setup(searchResult.Item1, searchResult.Item2, searchResult.Item3, OnAddFriendResponseError);
                activeItems.Add(inst);
            }

            SortByCurrentSorter();
        }

        private void OnAddFriendResponseError(string error)
        {
            // A failed add-friend call searches again, so the list is rebuilt from the server's
            // current data.
            Search();
        }

        private void Loading(bool state)
        {
            loadingGo.gameObject.SetActive(state);
            // Sorting is blocked while a search is pending, so the list is not reordered while it
            // is being rebuilt.
            sortButton.interactable = !state;
        }

        private void OnSearchButtonClicked()
        {
            Search();
        }

        private void SetupSorting()
        {
            // The order of these calls sets the button's cycle: Name, then Level, then Online,
            // then back to Name.
            AddSortingAction(GameInstallSortEnum.Name, SortByName);
            AddSortingAction(GameInstallSortEnum.Level, SortByLevel);
            AddSortingAction(GameInstallSortEnum.Online, SortByOnline);
        }

        private void AddSortingAction(GameInstallSortEnum sortEnum, System.Action sortMethod)
        {
            // Dictionary.Add throws on a duplicate key, so each option can be registered only
            // once.
            sortActions.Add(sortEnum, sortMethod);
            sortEnumValues.Add(sortEnum);
        }

        private void OnSortButtonClicked()
        {
            // Example with three options: index 2 becomes 3, which equals Count, so it wraps to 0.
            currentSorterIndex++;

            if (currentSorterIndex >= sortEnumValues.Count)
            {
                currentSorterIndex = 0;
            }

            SortByCurrentSorter();
        }

        private void SortByCurrentSorter()
        {
            GameInstallSortEnum sorter = sortEnumValues[currentSorterIndex];
            sortActions[sorter].Invoke();
            RepositionItemsBasedOnListOrder();
            // The button label shows the enum name of the active sort.
            sortButtonText.text = sorter.ToString();
        }
        
        private void SortByName()
        {
            activeItems.Sort(delegate (GameInstallDisplay x, GameInstallDisplay y)
            {
                // Ascending order by string.CompareTo, which is culture-sensitive. List.Sort is
                // not stable, so items with equal nicknames may swap places.
                return x.GameInstall.Nickname.CompareTo(y.GameInstall.Nickname);
            });
        }

        private void SortByLevel()
        {
            activeItems.Sort(delegate (GameInstallDisplay x, GameInstallDisplay y)
            {
                return x.GameInstall.Level.CompareTo(y.GameInstall.Level);
            });
        }

        private void SortByOnline()
        {
            activeItems.Sort(delegate (GameInstallDisplay x, GameInstallDisplay y)
            {
                return x.GameInstall.OnlineStatus.CompareTo(y.GameInstall.OnlineStatus);
            });
        }

        private void RepositionItemsBasedOnListOrder()
        {
            // Sending each item to the end in list order leaves the children in exactly the list's
            // order. For example, list C, A, B: C goes last, then A, then B, giving C, A, B.
            activeItems.ForEach(item => item.transform.SetAsLastSibling());
        }
    }
}
