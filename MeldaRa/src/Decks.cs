/*
 * Holds deck definitions as plain serializable data: a deck has a level range and a list of slots,
 * and each slot keeps its abilities only as string ids. A slot's ability objects are looked up
 * through StaticData on every call to its getters, never cached.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MeldaRa
{
    [Serializable]
    public class DeckDef
    {
        public string Id;
        public string Name;
        public DeckDefType DeckDefType;
        public IntRange LevelRange = new IntRange(1, 10);
        public List<DeckSlotDef> Slots = new List<DeckSlotDef>();
    }

    [Serializable]
    public class DeckSlotDef
    {
        public BmType BmType;

        /// <summary>
        /// Only ids are stored here; the matching ability objects come from StaticData when a
        /// getter runs.
        /// </summary>
        public string ExecutiveAbilityId;
        public string StaffAbilityId1;
        public string StaffAbilityId2;
        public string StaffAbilityId3;

        public ExecutiveAbility GetExecutiveAbility()
        {
            // Unlike the staff ids, this id is not checked for null or empty before the lookup.
            return StaticData.GetExecutiveAbilityById(ExecutiveAbilityId);
        }

        /// <summary>
        /// Empty or null ids are skipped, so the list holds 0 to 3 abilities in slot order.
        /// </summary>
        public List<CardAbility> GetStaffAbilities()
        {
            var cardAbilities = new List<CardAbility>();

            if (!string.IsNullOrEmpty(StaffAbilityId1))
            {
                cardAbilities.Add(StaticData.GetCardAbilityById(StaffAbilityId1));
            }

            if (!string.IsNullOrEmpty(StaffAbilityId2))
            {
                cardAbilities.Add(StaticData.GetCardAbilityById(StaffAbilityId2));
            }

            if (!string.IsNullOrEmpty(StaffAbilityId3))
            {
                cardAbilities.Add(StaticData.GetCardAbilityById(StaffAbilityId3));
            }

            return cardAbilities;
        }
    }
}
