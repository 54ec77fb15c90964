/*
 * Forwards loot info to its LootItemDisplay, which must be assigned before SetLootInfo is called.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace GalnoVex
{
    public class LootDisplayElement : MonoBehaviour
    {
        public LootItemDisplay LootItemDisplay;

        public void SetLootInfo(MeldaRa.PlayerItem item)
        {
            LootItemDisplay.Setup(item);
        }
    }
}
