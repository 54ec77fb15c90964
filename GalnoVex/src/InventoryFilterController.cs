/*
 * Keeps a set of inventory filter flags that clicks on InventoryFilterItem buttons change, and
 * uses it to choose which cards to show. Start wires up the items and then broadcasts the cleared
 * flags, so every item can draw its off sprite. After that, each click arrives at FilterSelected,
 * which toggles the flag within its group and broadcasts the new set through OnFiltersChanged.
 * FilterCards is the read side: it runs each card through ShouldCardBeShown, which combines the
 * guild, executive, color and star checks against the current flags.
 */
using UnityEngine;
using System.Collections.Generic;
using MeldaRa;

namespace GalnoVex
{
    public class InventoryFilterController : MonoBehaviour
    {
        /// <summary>
        /// Items are assigned in the inspector. Each one is subscribed while this component is
        /// enabled and is initialized once in Start.
        /// </summary>
        [SerializeField]
        private List<InventoryFilterItem> FilterItems;

        public delegate void FilterFlagsChangedDelegate(InventoryFilterType filterFlags);

        /// <summary>
        /// Raised with the full flag set after Start and after every click. InventoryFilterItem
        /// instances subscribe here in Initialize so they can refresh their sprites.
        /// </summary>
        public FilterFlagsChangedDelegate OnFiltersChanged;

        /// <summary>
        /// This is the current selection. FilterSelected clears the rest of a group before it sets
        /// a flag, so a newly chosen color, star or bucket flag replaces the previous one.
        /// </summary>
        private InventoryFilterType FilterFlags;

        /// <summary>
        /// Click subscriptions follow the enable state, so a disabled controller ignores filter
        /// clicks.
        /// </summary>
        private void OnEnable()
        {
            foreach (InventoryFilterItem filter in FilterItems)
            {
                filter.OnFilterSelect += FilterSelected;
            }
        }

        private void OnDisable()
        {
            foreach (InventoryFilterItem filter in FilterItems)
            {
                filter.OnFilterSelect -= FilterSelected;
            }
        }

        private void Start()
        {
            foreach (InventoryFilterItem filter in FilterItems)
            {
                // Initialize must run before the broadcast below, because that is where each item
                // subscribes to OnFiltersChanged.
                filter.Initialize(this);
            }

            // Starting with no filters means FilterCards returns every card until the first click.
            FilterFlags = InventoryFilterType.None;

            if (OnFiltersChanged != null)
            {
                OnFiltersChanged.Invoke(FilterFlags);
            }
        }

        /// <summary>
        /// Returns the same list instance when it is empty. Otherwise it returns a new list holding
        /// the passing cards in their original order.
        /// </summary>
        public List<ClientCard> FilterCards(List<ClientCard> originalList)
        {
            if (originalList.Count < 1)
            {
                return originalList;
            }
            List<ClientCard> clientCards = new List<ClientCard>();

            for (int i = 0; i < originalList.Count; i++)
            {
                ClientCard card = originalList[i];

                if (ShouldCardBeShown(card))
                {
                    clientCards.Add(card);
                }
            }
            return clientCards;
        }

        /// <summary>
        /// Whether the flag turns on or off depends only on FilterFlags. Example: with Green set,
        /// clicking Red clears Green and sets Red. Clicking Red again clears the color group and
        /// leaves Red off.
        /// </summary>
        private void FilterSelected(InventoryFilterType filterType, bool filterState)
        {
            // This is read before the groups are cleared below, because clearing would erase the
            // flag this test depends on.
            bool isSelected = ((FilterFlags & filterType) == filterType);

            // Exec sits in the color group, so choosing Exec drops any color and choosing a color
            // drops Exec.
            List<InventoryFilterType> colorTypes = new List<InventoryFilterType>()
            {
                InventoryFilterType.Red,
                InventoryFilterType.Green,
                InventoryFilterType.Blue,
                InventoryFilterType.Yellow,
                InventoryFilterType.Dark,
                InventoryFilterType.Exec
            };

            List<InventoryFilterType> starTypes = new List<InventoryFilterType>()
            {
                InventoryFilterType.FiveStar,
                InventoryFilterType.FourStar,
                InventoryFilterType.ThreeStar
            };

            List<InventoryFilterType> bucketTypes = new List<InventoryFilterType>()
            {
                InventoryFilterType.Megacorp,
                InventoryFilterType.None
            };

            if (colorTypes.Exists(x => x == filterType))
            {
                foreach (InventoryFilterType type in colorTypes)
                {
                    if ((FilterFlags & type) == type)
                    {
                        FilterFlags &= ~type;
                    }
                }
            }

            if (starTypes.Exists(x => x == filterType))
            {
                foreach (InventoryFilterType type in starTypes)
                {
                    if ((FilterFlags & type) == type)
                    {
                        FilterFlags &= ~type;
                    }
                }
            }

            if (bucketTypes.Exists(x => x == filterType))
            {
                foreach (InventoryFilterType type in bucketTypes)
                {
                    if ((FilterFlags & type) == type)
                    {
                        FilterFlags &= ~type;
                    }
                }
            }

            // A flag that was already set ends off, which gives a toggle. Otherwise the clicked
            // flag is added to whatever is left after its group was cleared.
            if (isSelected)
            {
                FilterFlags &= ~filterType;
            }
            else
            {
                FilterFlags |= filterType;
            }

            if (OnFiltersChanged != null)
            {
                OnFiltersChanged.Invoke(FilterFlags);
            }
        }

        /// <summary>
        /// With no star flag, any rating passes. Otherwise the first set flag in the order five,
        /// four, three decides. For example, with FourStar set, a three-star card returns false.
        /// </summary>
        private bool CardMatchesStarFilter(ClientCard card)
        {
            if (!FilterFlags.HasFlag(InventoryFilterType.FiveStar)
                && !FilterFlags.HasFlag(InventoryFilterType.FourStar)
                && !FilterFlags.HasFlag(InventoryFilterType.ThreeStar))
            {
                return true;
            }
            if (FilterFlags.HasFlag(InventoryFilterType.FiveStar))
            {
                return (card.GetAbility().StarRating == StarRating.Five);
            }
            if (FilterFlags.HasFlag(InventoryFilterType.FourStar))
            {
                return (card.GetAbility().StarRating == StarRating.Four);
            }
            if (FilterFlags.HasFlag(InventoryFilterType.ThreeStar))
            {
                return (card.GetAbility().StarRating == StarRating.Three);
            }
            return false;
        }

        /// <summary>
        /// Executive cards fail here before any color test, so outside the Exec filter they are
        /// shown only when no flag is set at all. Yellow is matched against BmType.Light.
        /// </summary>
        private bool CardMatchesColorFilter(ClientCard card)
        {
            if (card.IsExecutiveCard())
            {
                return false;
            }
            if (!FilterFlags.HasFlag(InventoryFilterType.Red)
                && !FilterFlags.HasFlag(InventoryFilterType.Green)
                && !FilterFlags.HasFlag(InventoryFilterType.Blue)
                && !FilterFlags.HasFlag(InventoryFilterType.Yellow)
                && !FilterFlags.HasFlag(InventoryFilterType.Dark))
            {
                return true;
            }
            if (FilterFlags.HasFlag(InventoryFilterType.Red))
            {
                return card.GetAbility().bmType == BmType.Red;
            }
            if (FilterFlags.HasFlag(InventoryFilterType.Green))
            {
                return card.GetAbility().bmType == BmType.Green;
            }
            if (FilterFlags.HasFlag(InventoryFilterType.Blue))
            {
                return card.GetAbility().bmType == BmType.Blue;
            }
            if (FilterFlags.HasFlag(InventoryFilterType.Yellow))
            {
                return card.GetAbility().bmType == BmType.Light;
            }
            if (FilterFlags.HasFlag(InventoryFilterType.Dark))
            {
                return card.GetAbility().bmType == BmType.Dark;
            }

            return false;
        }

        /// <summary>
        /// True only when the Exec flag is set and the card is an executive card.
        /// </summary>
        private bool CardMatchesExecFilter(ClientCard card)
        {
            if (FilterFlags.HasFlag(InventoryFilterType.Exec))
            {
                if (card.IsExecutiveCard())
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Checks run in this order: no flags shows everything; Megacorp requires a guild card;
        /// Exec returns the executive test directly and skips color and star; otherwise the card
        /// must pass both the color and star checks. Example: with Megacorp and ThreeStar set, a
        /// three-star guild card of any non-executive color is shown.
        /// </summary>
        private bool ShouldCardBeShown(ClientCard card)
        {
            if (FilterFlags == InventoryFilterType.None)
            {
                return true;
            }

            if (FilterFlags.HasFlag(InventoryFilterType.Megacorp))
            {
                if (!ClientContext.Default().CardManager.IsGuildCard(card))
                {
                    return false;
                }
            }

            if (FilterFlags.HasFlag(InventoryFilterType.Exec))
            {
                return card.IsExecutiveCard();
            }

            if (!CardMatchesColorFilter(card))
            {
                return false;
            }

            if (!CardMatchesStarFilter(card))
            {
                return false;
            }
            return true;
        }
    }
}
