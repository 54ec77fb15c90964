/*
 * Drives one filter button. A click reports its FilterType to the controller, and every flag
 * broadcast from the controller swaps the button image between OnSprite and OffSprite. Initialize
 * must be called before either can happen, because it installs both the click listener and the
 * broadcast subscription.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
    public class InventoryFilterItem : MonoBehaviour
    {
        [SerializeField]
        private InventoryFilterType FilterType;
        [SerializeField]
        private Button ItemButton;
        [SerializeField]
        private Image ImageComponent;

        [SerializeField]
        private Sprite OnSprite;
        [SerializeField]
        private Sprite OffSprite;

        public delegate void OnFilterSelectDelegate(InventoryFilterType filterType, bool selectedState);

        public OnFilterSelectDelegate OnFilterSelect;

        public InventoryFilterType Initialize(InventoryFilterController filterController)
        {
            filterController.OnFiltersChanged += OnFiltersChanged;
            ClientUtils.AddButtonListener(ItemButton, ItemClicked, true);
            return FilterType;
        }

        private void ItemClicked()
        {
            if (OnFilterSelect != null)
            {
                // The state argument is always false; the controller decides on or off from its
                // own flags.
                OnFilterSelect.Invoke(FilterType, false);
            }
        }

        private void OnFiltersChanged(InventoryFilterType filterFlags)
        {
            ImageComponent.sprite = filterFlags.HasFlag(FilterType) ? OnSprite : OffSprite;
        }
    }
}
