/*
 * Edits a working copy of a deck. Show clones the given DeckData into ProposedDeckData, and each
 * edit path (add, remove, clear, auto-fill) changes that copy, marks unsaved changes and calls
 * ShowDeck. ShowDeck rebuilds every MyCardSelector's card, lock state and the counters from the
 * data. Saving is a chain of callbacks: OnSaveButtonClicked subscribes OnUpdateDeck and sends the
 * update, OnUpdateDeck unsubscribes and requests the decks, and OnDecks unsubscribes and shows a
 * confirmation popup. Selector bonus particles are stopped before each popup and restarted from
 * the popup callbacks.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using MeldaRa;
using System.Linq;
using UnityEngine.Events;
using System;

namespace GalnoVex
{
    public class MyDeckEditorController : MonoBehaviour
    {
        /// <summary>
        /// Assigned in Awake, so it refers to the most recently awakened controller.
        /// </summary>
        public static MyDeckEditorController Instance;
        [SerializeField]
        Button BackButton;
        [SerializeField]
        Button ClearButton;
        [SerializeField]
        Button SaveButton;

        [SerializeField]
        Button AutoButton;

        [SerializeField]
        Text ExecCardsText;
        [SerializeField]
        Text StaffCardsText;
        [SerializeField]
        Text GuildCardsText;

        [SerializeField]
        MyDeckStatsDisplay DeckStatsDisplay;
        [SerializeField]
        GameObject LoadingPanel;

        /// <summary>
        /// Filled once in Awake from the selectors present in the scene at that moment; every later
        /// loop works on this snapshot.
        /// </summary>
        List<MyCardSelector> CardSelectors = new List<MyCardSelector>();

        /// <summary>
        /// Null until Show runs, so the edit and button handlers depend on Show having been called
        /// first.
        /// </summary>
        public DeckData ProposedDeckData { get; private set; }

        /// <summary>
        /// Set by every edit path; cleared after a save response arrives or when the player
        /// confirms discarding on Back.
        /// </summary>
        bool HasUnsavedChanged;
        /// <summary>
        /// Holds the realtime timestamp at which Update pulses the plus signs next.
        /// </summary>
        float PlusSignPulseTimer;

        /// <summary>
        /// Called before popups are created and paired with ShowCardSelectorParticles in the popup
        /// callbacks; executive slots and empty slots are skipped.
        /// </summary>
        public void HideCardSelectorParticles()
        {
            foreach (var item in CardSelectors)
            {
                if (item.IsExecutiveSlot == false && item.IsEmpty() == false)
                {
                    item.BonusParticles.Stop();
                    item.BonusParticles.Clear();
                }
            }
        }

        /// <summary>
        /// Only filled staff slots whose card ability colour equals the slot colour get their
        /// particles restarted, so mismatched cards show no bonus effect.
        /// </summary>
        public void ShowCardSelectorParticles()
        {
            foreach (var item in CardSelectors)
            {
                if (item.IsExecutiveSlot == false && item.IsEmpty() == false && item.CurrentCard.GetAbility().bmType == item.SlotBmType)
                {
                    item.BonusParticles.Play();
                }
            }
        }

        /// <summary>
        /// Cloning keeps edits off the caller's DeckData; only a save sends the copy to the
        /// CardManager.
        /// </summary>
        public void Show(DeckData deckData)
        {
            ProposedDeckData = deckData.Clone();
            ShowDeck(ProposedDeckData);
        }

        /// <summary>
        /// Only removes itself from the OnDecksUpdated event; it does no other work.
        /// </summary>
        public void OnDecksUpdated()
        {
            ClientContext.Default().CardManager.OnDecksUpdated -= OnDecksUpdated;
        }

        /// <summary>
        /// Executive cards go into the slot for slotBmType, which is cleared first when
        /// cardToOverride is given. A staff replacement ignores slotBmType and uses the slot that
        /// holds cardToOverride. A staff card without an override is appended to the slot for
        /// slotBmType.
        /// </summary>
        public void AddCardToProposedDeck(ClientCard clientCard, BmType slotBmType, ClientCard cardToOverride = null)
        {
            HasUnsavedChanged = true;
            if (clientCard.IsExecutiveCard())
            {
                if (cardToOverride != null)
                {
                    ProposedDeckData.GetSlot(slotBmType).SetExecutiveCard(null);
                }
                ProposedDeckData.GetSlot(slotBmType).SetExecutiveCard(clientCard);
            }
            else
            {
                if (cardToOverride != null)
                {
                    //Replacing a current card
                    var staffSlot = ProposedDeckData.GetStaffSlot(cardToOverride.Id);
                    // If the found slot does not hold the card, nothing is replaced, but the deck
                    // is still marked changed and redrawn.
                    if (staffSlot.HasStaffCard(cardToOverride.Id))
                    {
                        // The index is read before removal so the new card takes the old card's
                        // position; replacing the card at index 2 inserts the new one at index 2.
                        var index = staffSlot.Cards.FindIndex(x => x.Id == cardToOverride.Id);
                        staffSlot.RemoveStaffCard(cardToOverride.Id);
                        staffSlot.AddStaffCard(clientCard, index);
                    }
                }
                else
                {
                    ProposedDeckData.GetSlot(slotBmType).AddStaffCard(clientCard);
                }
            }

            ShowDeck(ProposedDeckData);
        }

        /// <summary>
        /// Removing an executive first removes every staff card in its slot, so no staff card is
        /// left in a slot without an executive.
        /// </summary>
        public void RemoveCardFromProposedDeck(ClientCard clientCard)
        {
            HasUnsavedChanged = true;
            if (clientCard.IsExecutiveCard())
            {
                // ToList takes a snapshot, so removing cards does not change the sequence being
                // walked.
                var cardsToRemove = ProposedDeckData.GetExecutiveSlot(clientCard.Id).Cards.Where(x => x.IsStaffCard()).ToList();
                for (int i = cardsToRemove.Count - 1; i >= 0; i--)
                {
                    ProposedDeckData.RemoveStaffCard(cardsToRemove[i].Id);
                }
                ProposedDeckData.RemoveExecutiveCard(clientCard.Id);
            }
            else
            {
                ProposedDeckData.RemoveStaffCard(clientCard.Id);
            }
            ShowDeck(ProposedDeckData);
        }

        /// <summary>
        /// Wires the buttons and starts the tutorial keyed by the active scene name plus
        /// "DeckEditor", so MenuTutorialController.Instance must already be set when this runs.
        /// </summary>
        void Awake()
        {
            Instance = this;
            BackButton.onClick.AddListener(OnBackButtonClicked);
            ClearButton.onClick.AddListener(OnClearButtonClicked);
            SaveButton.onClick.AddListener(OnSaveButtonClicked);
            AutoButton.onClick.AddListener(OnAutoButtonClicked);
            CardSelectors = FindObjectsOfType<MyCardSelector>().ToList();
            
            MenuTutorialController.Instance.Show(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name + "DeckEditor");
        }

        void Update()
        {
            // Once every 2 seconds of real time, it pulses the plus sign on each empty, unlocked
            // selector; realtimeSinceStartup keeps counting even when Time.timeScale is 0.
            if (PlusSignPulseTimer < Time.realtimeSinceStartup)
            {
                PlusSignPulseTimer = Time.realtimeSinceStartup + 2;
                foreach (var item in CardSelectors)
                {
                    if (item.IsEmpty() && item.IsLocked == false)
                    {
                        item.PulsePlusSign();
                    }
                }
            }
        }

        void OnBackButtonClicked()
        {
            // With unsaved changes, confirming hides the editor and drops the flag, and cancelling
            // only restores the particles. Either way ProposedDeckData is left as it is until the
            // next Show clones it again.
            if (HasUnsavedChanged)
            {
                UnityAction yesAction = () =>
                {
                    gameObject.SetActive(false);
                    HasUnsavedChanged = false;
                    ShowCardSelectorParticles();
                };

                HideCardSelectorParticles();

                PopupManager.Instance.CreatePopup("Are you sure?", "You have unsaved changes to your deck, discard changes?",
                    yesAction,
                    true,
                    null, 
                    () => { ShowCardSelectorParticles(); },
                    "OK");
            }
            else
            {
                gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Marks the deck changed even when it is already empty; staff cards are removed before
        /// executives.
        /// </summary>
        void OnClearButtonClicked()
        {
            HasUnsavedChanged = true;
            foreach (var item in ProposedDeckData.GetStaffCards())
            {
                ProposedDeckData.RemoveStaffCard(item.Id);
            }

            foreach (var item in ProposedDeckData.GetExecutiveCards())
            {
                ProposedDeckData.RemoveExecutiveCard(item.Id);
            }
            ShowDeck(ProposedDeckData);
        }

        /// <summary>
        /// Subscribes before calling UpdateDeck, so a response raised during the call still reaches
        /// OnUpdateDeck; the loading panel stays up until OnDecks.
        /// </summary>
        void OnSaveButtonClicked()
        {
            ClientContext.Default().CardManager.OnUpdateDeck += OnUpdateDeck;
            var update = new DeckUpdate();
            update.DeckData = ProposedDeckData;
            ClientContext.Default().CardManager.UpdateDeck(update);
            LoadingPanel.SetActive(true);
        }

        /// <summary>
        /// The response content is not read, so any response clears the unsaved flag and triggers a
        /// deck refresh.
        /// </summary>
        void OnUpdateDeck(CardResponse response)
        {
            ClientContext.Default().CardManager.OnUpdateDeck -= OnUpdateDeck;
            HasUnsavedChanged = false;

            ClientContext.Default().CardManager.OnDecksUpdated += OnDecks;
            ClientContext.Default().CardManager.GetDecks();
        }

        /// <summary>
        /// On the first save when tutorials were not skipped, both popup callbacks show the next
        /// tutorial and store HasSavedDeckBeforeKey, so this branch runs once per saved preference.
        /// </summary>
        void OnDecks()
        {
            ClientContext.Default().CardManager.OnDecksUpdated -= OnDecks;
            LoadingPanel.SetActive(false);
            HideCardSelectorParticles();

            if (MenuTutorialController.DidSkipMenuTutorials() || MenuTutorialController.HasSavedDeckBefore())
            {
                PopupManager.Instance.CreatePopup("Updated", "Your deck was updated successfully!",
                            () => { ShowCardSelectorParticles(); },
                            false,
                            null,
                            () => { ShowCardSelectorParticles(); },
                            "OK");      
            }
            else
            {
                PopupManager.Instance.CreatePopup("Updated", "Your deck was updated successfully!",
                            () => { ShowCardSelectorParticles(); MenuTutorialController.Instance.Show("CardInventoryDeckEditor2"); PlayerPrefs.SetInt(MenuTutorialController.HasSavedDeckBeforeKey, 1); },
                            false,
                            null,
                            () => { ShowCardSelectorParticles(); MenuTutorialController.Instance.Show("CardInventoryDeckEditor2"); PlayerPrefs.SetInt(MenuTutorialController.HasSavedDeckBeforeKey, 1); },
                            "OK");
            }
        }

        /// <summary>
        /// Auto-fill clears the deck and locks every slot. For each executive slot allowed at the
        /// player's level, it takes the next colour by free staff card count, seats the first
        /// available executive there and unlocks that colour's selectors. It then fills that
        /// colour's empty staff selectors with the strongest remaining cards.
        /// </summary>
        void OnAutoButtonClicked()
        {
            OnClearButtonClicked();
            int execSlotCount = Defaults.AvailableExecutivesAtLevel(GameInstalls.Current.Level);
            int nextUnlock = Defaults.NextExecutiveSlotUnlockLevel(GameInstalls.Current.Level);

            // Counts free support cards per colour. Colours with the most cards are filled first
            // (see bmTypesToCheck below).
            Dictionary<BmType, int> freeCardCountByColour = new Dictionary<BmType, int>
            {
                {BmType.Red, 0},
                {BmType.Green, 0},
                {BmType.Blue, 0},
                {BmType.Light, 0},
                {BmType.Dark, 0}
            };

            // Only non-executive cards are counted; each adds one to the count for its ability
            // colour.
            foreach (var card in MyCardSortingHelper.Instance.GetAvailableCards(ProposedDeckData, BmType.Any))
            {
                if (card.IsExecutiveCard()) { continue; }
                {
                    freeCardCountByColour[card.GetAbility().bmType] += 1;
                }
            }

            // Ascending order reversed gives the colours with the most free cards first; for
            // counts Red 3, Green 1, Blue 5, Light 0, Dark 0 the list starts Blue, Red, Green.
            List<BmType> bmTypesToCheck = freeCardCountByColour.OrderBy(x => x.Value).Select(x => x.Key).Reverse().ToList();

            int processCounter = 0;

            int bmTypeToCheck = 0;

            // Everything is locked here so that only colours that receive an executive are
            // unlocked below.
            foreach (var item in CardSelectors)
            {
                if (item.IsExecutiveSlot)
                {
                    item.LockExecSlot(true, nextUnlock);
                }
                else
                {
                    item.LockStaffSlot(true);
                }
            }

            // bmTypeToCheck picks the colour for this pass and advances at the end of every pass,
            // even when no executive was placed.
            for (int x = 0; x < execSlotCount; x++)
            {
                //ExecCards
                var execCards = MyCardSortingHelper.Instance.GetAvailableCards(ProposedDeckData, BmType.Any).Where(i => i.IsExecutiveCard()).ToList();
                if (execCards.Count > 0)
                {
                    // Takes the first available executive, without any ranking.
                    ProposedDeckData.GetSlot(bmTypesToCheck[bmTypeToCheck]).SetExecutiveCard(execCards.First());
                    CardSelectors.FirstOrDefault(i => i.IsExecutiveSlot && i.SlotBmType == bmTypesToCheck[bmTypeToCheck]).
                        LockExecSlot(false, nextUnlock);

                    // If no executive was found, this colour's staff selectors stay locked, so the
                    // filter at the IsLocked check leaves none and nothing is placed for this
                    // colour.
                    var staffCardSelectors = CardSelectors.Where(selector => (selector.IsExecutiveSlot == false) && (selector.SlotBmType == bmTypesToCheck[bmTypeToCheck])).ToList();
                    staffCardSelectors.ForEach(i => i.LockStaffSlot(false));
                }

                List<ClientCardStrength> avaliableCardsStrength = new List<ClientCardStrength>();

                //NotExecCards
                var availableCards = MyCardSortingHelper.Instance.GetAvailableCards(ProposedDeckData, BmType.Any).Where(i => i.IsExecutiveCard() == false).ToList();

                // Strength is health plus the damage of every colour plus budget, and it is used
                // only for ranking.
                foreach (var card in availableCards)
                {
                    // Sum of health, the damage of every colour and budget, used only to rank
                    // cards. For example, health 100, damages 10/0/5/0/0 and budget 20 give 135.
                    var totalDamage = card.GetDamageValue(BmType.Red) + card.GetDamageValue(BmType.Green) + card.GetDamageValue(BmType.Blue) + card.GetDamageValue(BmType.Light) + card.GetDamageValue(BmType.Dark);
                    var total = card.GetHealth() + totalDamage + card.GetBudget();
                    avaliableCardsStrength.Add(new ClientCardStrength(total, card));
                }

                var staffCardSelector = CardSelectors.Where(selector => (selector.IsExecutiveSlot == false) && (selector.SlotBmType == bmTypesToCheck[bmTypeToCheck])).ToList();

                staffCardSelector = staffCardSelector.Where(i => i.IsLocked == false && i.IsEmpty()).ToList();

                // Keeps only as many of the strongest cards as there are open selectors; with 4
                // open selectors and 10 cards, the top 4 are kept.
                avaliableCardsStrength = avaliableCardsStrength.OrderByDescending(i => i.Strength).Take(staffCardSelector.Count).ToList();

                foreach (var item in staffCardSelector)
                {
                    if (avaliableCardsStrength.Count > 0)
                    {
                        // Placement stops once the deck reaches MaxStaffCardsPerDeck staff cards.
                        if (ProposedDeckData.GetStaffCards().Count < ClientDefaults.MaxStaffCardsPerDeck)
                        {
                            // The sort is stable and puts matching-colour cards first while
                            // keeping strength order among them. Each selector therefore takes the
                            // strongest candidate of its own colour, or else the strongest that
                            // remains.
                            avaliableCardsStrength = avaliableCardsStrength.OrderByDescending(i => i.ClientCard.GetAbility().bmType == item.SlotBmType).ToList();
                            ProposedDeckData.GetSlot(item.SlotBmType).AddStaffCard(avaliableCardsStrength[0].ClientCard);
                            item.AddCard(avaliableCardsStrength[0].ClientCard);
                            avaliableCardsStrength.RemoveAt(0);
                        }
                    }
                }

                // Repeats the placement for selectors that are still unlocked and empty, using the
                // candidates left over.
                foreach (var item in staffCardSelector)
                {
                    if (item.IsLocked == false && item.IsEmpty())
                    {
                        if (avaliableCardsStrength.Count > 0)
                        {
                            if (ProposedDeckData.GetStaffCards().Count < ClientDefaults.MaxStaffCardsPerDeck)
                            {
                                avaliableCardsStrength = avaliableCardsStrength.OrderByDescending(i => i.ClientCard.GetAbility().bmType == item.SlotBmType).ToList();
                                ProposedDeckData.GetSlot(item.SlotBmType).AddStaffCard(avaliableCardsStrength[0].ClientCard);
                                item.AddCard(avaliableCardsStrength[0].ClientCard);
                                avaliableCardsStrength.RemoveAt(0);
                            }
                        }
                    }
                }
                bmTypeToCheck++;
            }

            // ShowDeck recalculates every lock state from the data, replacing the locks set during
            // auto-fill.
            ShowDeck(ProposedDeckData);
        }

        /// <summary>
        /// Empties every selector and then refills it from the data. Executive selectors read the
        /// slot at SlotIndex. A staff selector takes the card whose slot Id equals its SlotIndex
        /// and whose position in that slot equals its StaffCardIndex; for slot 1 holding [A, B],
        /// selector (1,0) gets A and (1,1) gets B.
        /// </summary>
        void ShowDeck(DeckData deckData)
        {
            DeckStatsDisplay.Setup(deckData);
            UpdateCardsUsedText(deckData);
            CardSelectors.ForEach(x => x.RemoveCard());

            foreach (var item in CardSelectors)
            {
                if (item.IsExecutiveSlot)
                {
                    var card = deckData.GetSlot(item.SlotIndex).ExecutiveCard;
                    if (card != null)
                    {
                        item.AddCard(card);
                    }
                }
                else
                {
                    foreach (var card in deckData.GetStaffCards())
                    {
                        if (item.SlotIndex == deckData.GetStaffSlot(card.Id).Id)
                        {
                            // Skips slots that have too few cards to fill this selector's
                            // position.
                            if (deckData.GetStaffSlot(card.Id).Cards.Count > item.StaffCardIndex)
                            {
                                var staffCardIndex = deckData.GetStaffSlot(card.Id).Cards.FindIndex(c => c.Id == card.Id);

                                if (staffCardIndex == item.StaffCardIndex)
                                {
                                    item.AddCard(card);
                                }
                            }
                        }
                    }
                }
            }

            int execSlotCount = Defaults.AvailableExecutivesAtLevel(GameInstalls.Current.Level);
            int nextUnlock = Defaults.NextExecutiveSlotUnlockLevel(GameInstalls.Current.Level);

            //Locks
            foreach (var execCardSelector in CardSelectors)
            {
                if (execCardSelector.IsExecutiveSlot)
                {
                    // An empty executive selector is locked once the seated executives reach the
                    // level's limit; with a limit of 3, it is locked when 3 are seated and
                    // unlocked when 2 are seated.
                    execCardSelector.LockExecSlot(execCardSelector.IsEmpty() &&
                        (deckData.GetExecutiveCards().Count < execSlotCount) == false, nextUnlock);
                    var staffCardSelectors = CardSelectors.Where(x => (x.IsExecutiveSlot == false) && (x.SlotBmType == execCardSelector.SlotBmType)).ToList();
                    foreach (var staffSelector in staffCardSelectors)
                    {
                        // Staff selectors follow their colour's executive: they are locked while
                        // it is empty. Empty ones are also locked once the staff total reaches the
                        // maximum, while filled ones stay unlocked.
                        staffSelector.LockStaffSlot(execCardSelector.IsEmpty());
                        if (execCardSelector.IsEmpty() == false && staffSelector.IsEmpty() && ProposedDeckData.GetStaffCards().Count >= ClientDefaults.MaxStaffCardsPerDeck)
                        {
                            staffSelector.LockStaffSlot(true);
                        }
                    }
                }
            }
        }

        void UpdateCardsUsedText(DeckData deckData)
        {
            // The executive counter turns red when the seated count equals the level's limit.
            ExecCardsText.text = string.Format("{0}/{1}", deckData.GetExecutiveCards().Count, Defaults.AvailableExecutivesAtLevel(GameInstalls.Current.Level));
            ExecCardsText.color = deckData.GetExecutiveCards().Count == Defaults.AvailableExecutivesAtLevel(GameInstalls.Current.Level) ? Color.red : Color.white;

            // The text counts only non-guild staff cards, while the red check below compares the
            // total staff count, guild cards included, with the maximum.
            StaffCardsText.text = string.Format("{0}/{1}", deckData.GetStaffCards().Where(card => ClientContext.Default().CardManager.IsGuildCard(card) == false).Count(), ClientDefaults.MaxStaffCardsPerDeck);
            StaffCardsText.color = deckData.GetStaffCards().Count == ClientDefaults.MaxStaffCardsPerDeck ? Color.red : Color.white;

            var guildCardsCount = deckData.GetStaffCards().Where(card => ClientContext.Default().CardManager.IsGuildCard(card)).Count();
            // Guild cards are shown against a fixed limit of 3 and turn red at exactly 3.
            GuildCardsText.text = string.Format("{0}/{1}", guildCardsCount, 3);
            GuildCardsText.color = guildCardsCount == 3 ? Color.red : Color.white;
        }
    }
}
