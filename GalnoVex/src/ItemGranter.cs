/*
 * Cheat panel that fills a dropdown with every ItemType value and grants 100000 of the selected
 * type through the cheat manager.
 */
using MeldaRa;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
    public class ItemGranter : MonoBehaviour
    {

        public Dropdown ItemDropdown;

        private List<MeldaRa.ItemType> itemTypes = new List<MeldaRa.ItemType>();

        void Start()
        {
            // Option i and itemTypes[i] are filled in the same enumeration pass, so the dropdown
            // value indexes the matching type.
            itemTypes.Clear();
            ItemDropdown.options.Clear();

            foreach (MeldaRa.ItemType itemType in Enum.GetValues(typeof(MeldaRa.ItemType)))
            {
                itemTypes.Add(itemType);
                var option = new Dropdown.OptionData(itemType.ToString());
                ItemDropdown.options.Add(option);
            }
        }

        public void GrantItem()
        {
            MeldaRa.Item item = new MeldaRa.Item(itemTypes[ItemDropdown.value], 100000);
            ClientContext.Default().CheatManager.GrantItem(item);
        }

    }
}
