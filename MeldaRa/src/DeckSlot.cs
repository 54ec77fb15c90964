/*
 * Holds one deck slot: an ID mapped to a BmType through DeckData.BmTypeToSlot, an ordered list of
 * staff cards, an optional executive card and optional per-match counters. DeckData finds slots by
 * card ID and calls these methods to add, update or remove cards.
 */
using System.Collections.Generic;
using System.Linq;
using ProtoBuf;

namespace MeldaRa
{
    [System.Serializable]
    [ProtoContract]
    public class DeckSlot
    {
        [ProtoMember(1)]
        public int Id;

        /// <summary>
        /// Static, so the limit is shared by every slot; only the AddStaffCard overloads enforce
        /// it.
        /// </summary>
        public static int MaxStaffCards = 3;
        
        [ProtoMember(4)]
        public DeckSlotCounters DeckSlotCounters;
        
        [ProtoMember(5)]
        public List<ClientCard> Cards = new List<ClientCard>();

        [ProtoMember(6)]
        public ClientCard ExecutiveCard;
        
        public BmType GetBmType () 
        {
            return DeckData.BmTypeToSlot.First(kvp => kvp.Value == Id).Key;
        }

        public void SetExecutiveCard(ClientCard card)
        {
            ExecutiveCard = card;
        }

        public bool HasExecutiveCard()
        {
            return ExecutiveCard != null;
        }

        public bool HasStaffCard(string cardId)
        {
            return Cards.Any(c => c.Id == cardId);
        }

        /// <summary>
        /// Throws NullReferenceException when no executive card is set.
        /// </summary>
        public void UpdateExecutiveCard(int level) 
        {
            ExecutiveCard.Level = level;
        }

        /// <summary>
        /// Removes every card with this ID; an absent ID changes nothing.
        /// </summary>
        public void RemoveStaffCard(string id) 
        {
            Cards.RemoveAll(c => c.Id == id);
        }

        /// <summary>
        /// Throws InvalidOperationException if the ID is absent.
        /// </summary>
        public void UpdateStaffCard(string id, int level) 
        {
            var card = Cards.First(c => c.Id == id);
            card.Level = level;
        }

        public void AddStaffCard(ClientCard card)
        {
            if(Cards.Count >= MaxStaffCards) {
                throw new System.ApplicationException("Too many staff cards");
            }
            if(string.IsNullOrEmpty(card.Id) || string.IsNullOrEmpty(card.AbilityId)) {
                throw new System.ApplicationException("Invalid staff card");
            }
            Cards.Add(card);
        }

        /// <summary>
        /// Runs the same checks as the other overload. Insert then throws
        /// ArgumentOutOfRangeException for an index below 0 or above Count.
        /// </summary>
        public void AddStaffCard(ClientCard card, int index) {
	        if(Cards.Count >= MaxStaffCards) {
                throw new System.ApplicationException("Too many staff cards");
            }
            if(string.IsNullOrEmpty(card.Id) || string.IsNullOrEmpty(card.AbilityId)) {
                throw new System.ApplicationException("Invalid staff card");
            }
            Cards.Insert(index, card);
        }
        
        /// <summary>
        /// Counters are not copied, so the clone's DeckSlotCounters is null.
        /// </summary>
        public DeckSlot Clone()
        {
            var clone = new DeckSlot
            {
                Id = Id,
                Cards = Cards.Select(c => c.Clone()).ToList()
            };
            if (ExecutiveCard != null)
            {
                clone.ExecutiveCard = ExecutiveCard.Clone();
            }
            return clone;
        }
    }
}
