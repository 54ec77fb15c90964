/*
 * Keeps a client-side copy of the player's decks and cards, sends card requests through the shared
 * Client, and passes card responses on to event delegates. The constructor subscribes to
 * CardResponse messages and then requests the decks. Until that GetDecks reply arrives, DeckDatas
 * and Cards are null, so lookups such as CurrentDeck, DeckById, CardsForDeck and the DeckData
 * overload of UpdateDeck depend on it having arrived. The request methods only send messages.
 * OnBmMessage stores state for GetDecks and SetGuildBattleDeck replies, and for other types only
 * invokes the matching delegate. The guild-card helpers combine static ability data with the items
 * that PlayerItems holds.
 */
using System;
using System.Collections.Generic;
using MeldaRa;
using System.Linq;
using UnityEngine;

namespace GalnoVex
{
	public class CardManager
	{
	/// <summary>
	/// OnBmMessage invokes each response delegate only when it is non-null, and each one matches
	/// one CardRequestType.
	/// </summary>
	public delegate void OnCreateDeckEvent(CardResponse response);
		public OnCreateDeckEvent OnCreateDeck;

		public delegate void OnDestroyDeckEvent(CardResponse response);
		public OnDestroyDeckEvent OnDestroyDeck;

		public delegate void OnGuildCardPurchasedEvent(string newCardId);
		public OnGuildCardPurchasedEvent OnGuildCardPurchased;

		public delegate void OnDecksUpdatedEvent();
		public OnDecksUpdatedEvent OnDecksUpdated;

		public delegate void OnSetGuildBattleDeckEvent(CardResponse response);
		public OnSetGuildBattleDeckEvent OnSetGuildBattleDeck;

		public delegate void OnUpdateDeckEvent(CardResponse response);
		public OnUpdateDeckEvent OnUpdateDeck;

		private Client Client { get; set; }
		public string CurrentDeckId { get; private set; }
		/// <summary>
		/// Set by both GetDecks and SetGuildBattleDeck replies.
		/// </summary>
		public string CurrentGuildBattleDeckId { get; private set; }
		/// <summary>
		/// Stays null until the first GetDecks reply is handled.
		/// </summary>
		public List<DeckData> DeckDatas { get; private set; }
		public List<ClientCard> Cards { get; private set; }

		public CardManager(ClientContext clientContext) 
		{
			Client = clientContext.Client;

			// Subscribing before GetDecks sends its request means the reply has a handler to
			// reach.
			Client.Subscribe(BmMessageType.CardResponse, OnBmMessage);

			GetDecks();
		}

		/// <summary>
		/// Swaps in the deck with the same Id and keeps the order. For example, decks A, B, C and a
		/// new B' give A, B', C. This sends nothing to the server. If no Id matches, the contents
		/// stay the same but the list is still rebuilt.
		/// </summary>
		public void UpdateDeck(DeckData newDeckData)
		{
			DeckDatas = DeckDatas.Select(dd =>
			{
				return dd.Id == newDeckData.Id ? newDeckData : dd;
			}).ToList();
		}

		public ClientCard GetExecutiveForSlot(int slotId)
		{
			// Returns null when the current deck has no executive card in that slot; CurrentDeck()
			// is looked up again for the card itself.
			if (CurrentDeck().HasExecutiveCardInSlot(slotId))
			{
				return CurrentDeck().GetSlot(slotId).ExecutiveCard;
			}
			
			return null;
		}

		public bool IsGuildCard(ClientCard card)
		{
			// Compares against the guild id of the current install.
			return card.OwnerId == GameInstalls.Current.GuildId;
		}
		
		public DeckData CurrentDeck()
		{
			return DeckById(CurrentDeckId);
		}

		public DeckData DeckById(string deckId)
		{
			// First throws InvalidOperationException when no deck has this id.
			return DeckDatas.First(d => d.Id == deckId);
		}

		public List<ClientCard> CardsForDeck(string deckId)
		{
			return DeckById(deckId).GetAllCards();
		}

		public List<ClientCard> OwnedPlayerCards()
		{
			return PlayerItems.Instance.GetCards();
		}

		public List<ClientCard> OwnedPlayerAndGuildCards()
		{
			// Returns a new list with player cards first, then guild cards.
			return OwnedPlayerCards().Concat(OwnedGuildCards()).ToList();
		}

		/// <summary>
		/// None without a guild: PlayerItems reads a null owner as the player.
		/// </summary>
		public List<ClientCard> OwnedGuildCards()
		{
			return string.IsNullOrEmpty(GameInstalls.Current.GuildId) ? new List<ClientCard>() : PlayerItems.Instance.AsOwner(GameInstalls.Current.GuildId).GetCards();
		}

		/// <summary>
		/// Gives the full guild catalogue, with owned cards replacing their placeholders. Each
		/// owned card removes every placeholder that shares its AbilityId, and owned cards are
		/// appended at the end. For example, placeholders X, Y, Z and an owned Y give X, Z,
		/// Y(owned).
		/// </summary>
		public List<ClientCard> OwnedAndUnownedGuildCards()
		{
			List<ClientCard> cards = new List<ClientCard>();
			cards.AddRange (GuildCards());

			List<ClientCard> _ownedCards = OwnedGuildCards ();
			_ownedCards.ForEach (ownedCard =>
				{
					cards.RemoveAll(x=>x.AbilityId == ownedCard.AbilityId);
				}
			);

			cards.AddRange (_ownedCards);

			return cards;
		}

		/// <summary>
		/// Builds one level-0 placeholder per default-deck guild card ability and per guild
		/// executive ability. Each call makes a fresh Guid, so Ids differ between calls.
		/// </summary>
		public static List<ClientCard> GuildCards()
		{
			var guildCards = new List<ClientCard>();

			var cardAbilities = StaticData.CardAbilities.Where(ca => ca.Category == "DefaultDeck" && ca.CardCategory == CardCategory.Guild).ToList();
			cardAbilities.ForEach(a =>
			{
				guildCards.Add(new ClientCard
				{
					AbilityId = a.id,
					Id = Guid.NewGuid().ToString(),
					Level = 0,
					OwnerId = GameInstall.Main.GuildId
				});
			});
			
			var executiveAbilities = StaticData.ExecutiveAbilities.Where(ca => ca.CardCategory == CardCategory.Guild).ToList();
			executiveAbilities.ForEach(a =>
			{
				guildCards.Add(new ClientCard
				{
					AbilityId = a.id,
					Id = Guid.NewGuid().ToString(),
					Level = 0,
					OwnerId = GameInstall.Main.GuildId
				});
			});

			return guildCards;
		}

		/// <summary>
		/// The reply is handled later in OnBmMessage, and each reply adds every received card to
		/// PlayerItems again.
		/// </summary>
		public void GetDecks()
		{
			var cardRequest = new CardRequest(CardRequestType.GetDecks);
			Client.SendGameMessage(cardRequest);
		}

		public void CreateDeck(string name)
		{
			var cardRequest = new CardRequest(CardRequestType.CreateDeck);
			
			cardRequest.NewDeckName = name;

			Client.SendGameMessage (cardRequest);

			Debug.Log ("Create Deck Called");
		}

		public void DestroyDeck(string deckId)
		{	
			var cardRequest = new CardRequest(CardRequestType.DestroyDeck);
			
			cardRequest.DestroyDeckId = deckId;

			Client.SendGameMessage (cardRequest);
		}

		/// <summary>
		/// Sends the change to the server only; local DeckDatas stays as it is unless the DeckData
		/// overload is called.
		/// </summary>
		public void UpdateDeck(DeckUpdate deckUpdate)
		{
			var cardRequest = new CardRequest(CardRequestType.UpdateDeck);
			
			cardRequest.DeckUpdate = deckUpdate;

			Client.SendGameMessage (cardRequest);

			Debug.Log ("Update Deck Called");
		}

		public void SetGuildBattleDeck(string deckId)
		{
			var cardRequest = new CardRequest(CardRequestType.SetGuildBattleDeck);
			
			cardRequest.BattleDeckId = deckId;

			Client.SendGameMessage (cardRequest);
		}

		private void OnBmMessage(BmMessage bmMessage)
		{
			// Messages without a CardResponse are ignored.
			if (bmMessage.HasMessage(BmMessageType.CardResponse))
			{
				var cardResponse = bmMessage.CardResponse;

				switch (cardResponse.CardRequestType)
				{
					case CardRequestType.CreateDeck:
						if (OnCreateDeck != null)
						{
							OnCreateDeck(cardResponse);
						}
					break;

					case CardRequestType.DestroyDeck:
						if (OnDestroyDeck != null)
						{
							OnDestroyDeck(cardResponse);
						}
					break;

					case CardRequestType.GetDecks:
						// State is replaced as a whole from the reply.
						CurrentDeckId = cardResponse.CurrentDeckId;
						CurrentGuildBattleDeckId = cardResponse.CurrentGuildBattleDeckId;
						Cards = cardResponse.Cards;

						cardResponse.Cards.ForEach(c => PlayerItems.Instance.Add(c.ToPlayerItem()));

						DeckDatas = cardResponse.DeckDatas;
						// Slot counters are created on every deck before OnDecksUpdated fires, so
						// listeners see decks that are already prepared.
						foreach(var deckData in DeckDatas) {
							deckData.CreateSlotCounters(0);
						}

						if (OnDecksUpdated != null)
						{
							OnDecksUpdated();
						}
					break;
		
					case CardRequestType.SetGuildBattleDeck:
						CurrentGuildBattleDeckId = cardResponse.CurrentGuildBattleDeckId;

						if (OnSetGuildBattleDeck != null)
						{
							OnSetGuildBattleDeck(cardResponse);
						}
						break;

					// CreateDeck, DestroyDeck and UpdateDeck replies leave DeckDatas unchanged;
					// they only reach their delegates.
					case CardRequestType.UpdateDeck:
						if (OnUpdateDeck != null)
						{
							OnUpdateDeck(cardResponse);
						}
						break;
				}
			}
		}
	}
}
