/*
 * Builds the ordered card list for a slot picker. It copies the owned player and guild cards into
 * a new list and removes any whose Id matches a staff or executive card already in the given deck.
 * It then sorts the rest by a descending composite key. Finally it moves cards whose ability type
 * matches the slot to the front without changing their relative order. Callers reach the component
 * through the Instance set in Awake.
 */
using System.Collections.Generic;
using MeldaRa;
using UnityEngine;
using System.Linq;

namespace GalnoVex
{
    public class MyCardSortingHelper : MonoBehaviour
    {
        public static MyCardSortingHelper Instance;

        private void Awake()
        {
            Instance = this;
        }

        /// <summary>
        /// Returns a fresh list on each call, so a caller can filter it in place without touching
        /// the card manager's collection.
        /// </summary>
        public List<ClientCard> GetAvailableCards(DeckData currentDeck, BmType bmType)
        {
            var cardsToShow = GetCardsToShow();
            cardsToShow = RemoveCardsAlreadyInDeck(cardsToShow, currentDeck);
            cardsToShow = SortCards(cardsToShow);
            cardsToShow = SortCardsByBmType(cardsToShow, bmType);
            return cardsToShow;
        }

        private List<ClientCard> GetCardsToShow()
        {
            var cardsToShow = new List<ClientCard>();
            foreach (var card in ClientContext.Default().CardManager.OwnedPlayerAndGuildCards())
            {
                cardsToShow.Add(card);
            }
            return cardsToShow;
        }

        private List<ClientCard> RemoveCardsAlreadyInDeck(List<ClientCard> cardsToShow, DeckData deckData)
        {
            List<ClientCard> cardsAlreadyInDeck = new List<ClientCard>();
            foreach (var clientCard in deckData.GetStaffCards())
            {
                cardsAlreadyInDeck.Add(clientCard);
            }
            foreach (var clientCard in deckData.GetExecutiveCards())
            {
                cardsAlreadyInDeck.Add(clientCard);
            }
            foreach (ClientCard card in cardsAlreadyInDeck)
            {
                // Matches by Id, so any card object with the same Id as a deck card is dropped.
                cardsToShow.RemoveAll(x => x.Id == card.Id);
            }
            return cardsToShow;
        }

        private List<ClientCard> SortCards(List<ClientCard> originalList)
        {
            if (originalList.Count == 0) { return originalList; }
            // Each key sorts ascending, and Reverse then flips the whole list. The result puts
            // executive cards first, then guild cards, then type names in reverse alphabetical
            // order, then higher star ratings, then higher levels. Cards with equal keys come out
            // in the reverse of their owned order.
            return originalList.OrderBy(c => c.IsExecutiveCard())
                               .ThenBy(c => ClientContext.Default().CardManager.IsGuildCard(c))
                               .ThenBy(c => c.GetAbility().bmType.ToString())
                               .ThenBy(c => c.GetAbility().StarRating)
                               .ThenBy(c => c.Level)
                               .Reverse()
                               .ToList();
        }

        private List<ClientCard> SortCardsByBmType(List<ClientCard> originalList, BmType bmType)
        {
            if (originalList.Count == 0) { return originalList; }
            //cycle through all cards
            //   if card.bmType == bmType
            //     remove it from the list, and add it to the new list
            //now cycle through the new list
            //  add it to the start of the old list
            List<ClientCard> SortedList = new List<ClientCard>();
            // The loop walks backwards so that RemoveAt never shifts an index still to be visited.
            // As a result, SortedList collects the matches in reverse order.
            for (var i = originalList.Count - 1; i >= 0; i--)
            {
                if (originalList[i].GetAbility().bmType == bmType)
                {
                    SortedList.Add(originalList[i]);
                    originalList.RemoveAt(i);
                }
            }
            for (var i = 0; i < SortedList.Count; i++)
            {
                // Inserting each match at index 0 reverses the order a second time. For example,
                // matches A at index 1 and B at index 4 are collected as [B, A]; inserting B and
                // then A gives [A, B, ...].
                originalList.Insert(0, SortedList[i]);
            }
            return originalList;
        }
    }
}
