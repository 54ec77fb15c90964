/*
 * Holds a serializable deck of five slots keyed by BmType, each with staff cards, an optional
 * executive card and optional per-match counters, and answers lookups, edits and scoring across
 * them. BmTypeToSlot ties each BmType to a slot ID from 1 to 5. CreateSlots must run before any
 * lookup by slot, because GetSlot uses First and throws on a missing ID. Counters are attached
 * with CreateSlotCounters and dropped with RemoveSlotCounters. Clone copies the cards but not the
 * counters.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using ProtoBuf;

namespace MeldaRa
{
    [Serializable]
    [ProtoContract]
    public class DeckData
    {
        [ProtoMember(1)]
        public string Id;

        [ProtoMember(2)]
        public string Name;
        
        [ProtoMember(3)]
        public List<DeckSlot> Slots = new List<DeckSlot>();

        /// <summary>
        /// Static and shared by every deck. Each BmType maps to one slot ID, and the reverse
        /// lookups in GetSlotBmType and DeckSlot.GetBmType both read this table.
        /// </summary>
        public static Dictionary<BmType, int> BmTypeToSlot = new Dictionary<BmType, int>() 
        {
            {BmType.Red, 1},
            {BmType.Green, 2},
            {BmType.Blue, 3},
            {BmType.Light, 4},
            {BmType.Dark, 5}
        };

        /// <summary>
        /// Weights the summed staff-card health, damage and budget, then scales the total by the
        /// player multiplier. With all multipliers at 1, health 100, damage 50 and budget 10 give
        /// 160. Executive cards add nothing to the score.
        /// </summary>
        public float GetDeckScore()
        {
            return StaticData.DeckScorePlayerMulti * ((GetHealth() * StaticData.DeckScoreCardHealthMulti) 
                + (DeckScoreDamage() * StaticData.DeckScoreCardDamageMulti) 
                + (Budget() * StaticData.DeckScoreBudgetMulti));
        }

        /// <summary>
        /// Reverse lookup by value; an ID outside 1 to 5 makes First throw
        /// InvalidOperationException.
        /// </summary>
        public static BmType GetSlotBmType(int slotId)
        {
            return BmTypeToSlot.First(kvp => kvp.Value == slotId).Key;
        }
        
        /// <summary>
        /// Appends one empty slot per table entry. Calling it on a deck that already has slots
        /// leaves duplicate IDs, and GetSlot then finds only the first of each.
        /// </summary>
        public void CreateSlots()
        {
            foreach (var slotId in BmTypeToSlot.Values)
            {
                var slot = new DeckSlot {Id = slotId};
                Slots.Add(slot);
            }
        }
        
        /// <summary>
        /// Replaces every slot's counters with fresh ones, so ExecutiveUsedCount restarts at zero;
        /// each slot must already exist.
        /// </summary>
        public void CreateSlotCounters(int tilesMatched) {
            foreach (var slotId in BmTypeToSlot.Values)
            {
                var slot = GetSlot(slotId);
                slot.DeckSlotCounters = new DeckSlotCounters { SlotId = slotId, TilesMatched = tilesMatched };
            }
        }

        public void RemoveSlotCounters() {
            foreach (var slotId in BmTypeToSlot.Values)
            {
                var slot = GetSlot(slotId);
                slot.DeckSlotCounters = null;
            }
        }

        /// <summary>
        /// If no slot holds the card, GetStaffSlot returns null and reading Cards throws
        /// NullReferenceException.
        /// </summary>
        public ClientCard GetStaffCardById(string cardId) {
            var slot = GetStaffSlot(cardId);
            return slot.Cards.FirstOrDefault(c => c.Id == cardId);
        }

        /// <summary>
        /// If no slot holds the card as its executive, GetExecutiveSlot returns null and reading
        /// ExecutiveCard throws NullReferenceException.
        /// </summary>
        public ClientCard GetExecutiveCardById(string cardId) {
            var slot = GetExecutiveSlot(cardId);
            return slot.ExecutiveCard;
        }

        public void RemoveStaffCard(string cardId) {
            var slot = GetStaffSlot(cardId);
            slot.RemoveStaffCard(cardId);
        }

        public void RemoveExecutiveCard(string cardId) {
            var slot = GetExecutiveSlot(cardId);
            if(slot == null){
                throw new ApplicationException("Executive slot not found for card "+cardId);
            }
            slot.SetExecutiveCard(null);
        }

        /// <summary>
        /// Checks the key first, so an unknown BmType fails with a readable ApplicationException
        /// rather than KeyNotFoundException.
        /// </summary>
        public DeckSlot GetSlot(BmType bmType)
        {
            if(!BmTypeToSlot.ContainsKey(bmType)){
                throw new ApplicationException($"Invalid BmType for slot {bmType}");
            }
            return Slots.First(s => s.Id == BmTypeToSlot[bmType]);
        }

        public DeckSlot GetSlot(int slotId)
        {
            return Slots.First(s => s.Id == slotId);
        }

        public DeckSlot GetExecutiveSlot(string cardId)
        {
            return Slots.FirstOrDefault(s => s.ExecutiveCard != null && s.ExecutiveCard.Id == cardId);
        }

        public DeckSlot GetStaffSlot(string cardId)
        {
            return Slots.FirstOrDefault(s => s.HasStaffCard(cardId));
        }

        public List<ClientCard> GetStaffCards()
        {
            return Slots.SelectMany(slot => slot.Cards).ToList();
        }

        public List<ClientCard> GetExecutiveCards()
        {
            return Slots.Where(slot => slot.ExecutiveCard != null).Select(slot => slot.ExecutiveCard).ToList();
        }

        public List<ClientCard> GetAllCards()
        {
            return GetStaffCards().Concat(GetExecutiveCards()).ToList();
        }

        public bool HasExecutiveCardInSlot(int slotId)
        {
            return GetSlot(slotId).ExecutiveCard != null;
        }

        /// <summary>
        /// Needs counters on every slot; after RemoveSlotCounters or Clone, a null counter throws
        /// NullReferenceException.
        /// </summary>
        public int ExecutiveUsedCount()
        {
            return Slots.Sum(slot => slot.DeckSlotCounters.ExecutiveUsedCount);
        }

        /// <summary>
        /// Throws NullReferenceException if the card is not an executive in this deck or its slot
        /// has no counters.
        /// </summary>
        public void ExecutiveUsed(string cardId)
        {
            GetExecutiveSlot(cardId).DeckSlotCounters.ExecutiveUsedCount++;
        }

        public bool HasStaffCard(string cardId) {
            return Slots.SelectMany(slot => slot.Cards).Any(card => card.Id == cardId);
        }

        public bool HasExecutiveCard(string cardId) {
            return Slots.Any(s => s.ExecutiveCard != null && s.ExecutiveCard.Id == cardId);
        }

        public bool HasCard(string cardId) {
            return HasExecutiveCard(cardId) || HasStaffCard(cardId);
        }

        /// <summary>
        /// Copies only Level. Staff slots are checked first, and an ID found in neither role is
        /// ignored.
        /// </summary>
        public void UpdateCard(ClientCard card) {
            if(HasStaffCard(card.Id)) {
                GetStaffSlot(card.Id).UpdateStaffCard(card.Id, card.Level);
            }
            else if(HasExecutiveCard(card.Id)) {
                GetExecutiveSlot(card.Id).UpdateExecutiveCard(card.Level);
            }
        }

        public float Budget()
        {
            return GetStaffCards().Sum(c => c.GetBudget());
        }

        /// <summary>
        /// Sums each staff card's damage against all five BmTypes. Two cards dealing 5 to every
        /// type give 2 × 5 × 5 = 50.
        /// </summary>
        public float DeckScoreDamage() 
        {
            float damage = 0;
            foreach (var bmType in DeckData.BmTypeToSlot.Keys)
            {
                damage += GetStaffCards().Sum(c => c.GetDamageValue(bmType));
            }
            return damage;
        }

        public float GetHealth() 
        {
            return GetStaffCards().Sum(c => c.GetHealth());
        }

        /// <summary>
        /// Raises every card below level 30 to 30 in place and leaves higher levels untouched.
        /// </summary>
        public void SetPvpLevel()
        {
            foreach (var slot in Slots)
            {
                if (slot.ExecutiveCard != null && slot.ExecutiveCard.Level < 30) {
                    slot.ExecutiveCard.Level = 30;
                }
                foreach (var card in slot.Cards)
                {
                    if (card.Level < 30) {
                        card.Level = 30;
                    }
                }
            }
        }

        /// <summary>
        /// Slots are copied through DeckSlot.Clone, which leaves DeckSlotCounters null on the copy.
        /// </summary>
        public DeckData Clone()
        {
            return new DeckData
            {
                Id = Id,
                Name = Name,
                Slots = Slots.Select(slot => slot.Clone()).ToList()
            };
        }
    }
}
