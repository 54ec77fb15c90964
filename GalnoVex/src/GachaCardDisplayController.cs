/*
 * Reveals gacha pull results. ShowCards builds one hidden panel card per result, then a coroutine
 * plays a spin animation for each card in turn using one shared main card display. For a single
 * result the main card stays on screen after the spin. For several, the main card flies to each
 * panel card's position and scale, the panel card is made visible, and the main card snaps back to
 * the transform captured in Awake. IsProcessing reports whether a reveal coroutine is still
 * running, FinishProcessing jumps a multi-card reveal to its end, and Clear destroys the panel
 * cards so the next ShowCards starts from an empty list.
 */
using System.Collections;
using System.Collections.Generic;
using MeldaRa.ClientModels;
using UnityEngine;

namespace GalnoVex
{
    public class GachaCardDisplayController : MonoBehaviour
    {
        /// <summary>
        /// Template cloned once per result; the clones are placed under the template's own parent.
        /// </summary>
        [SerializeField] private MyCardDisplay CardDisplayPrefab;
        [SerializeField] private GachaCardSpinDisplay CardSpinDisplay;
        /// <summary>
        /// A single display reused for every reveal; it is reparented during a reveal and restored
        /// from the Start* fields.
        /// </summary>
        [SerializeField] private MyCardDisplay MainCardDisplay;
        [SerializeField] private ParticleSystem ShowMainCardEffect;
        [SerializeField] private CanvasGroup CardContainerCanvasGroup;

        /// <summary>
        /// One entry per shown result, in result order. ShowCards appends and only Clear empties
        /// it, so the count checked after adding includes any entries still left from earlier
        /// calls.
        /// </summary>
        private List<GachaCardDisplayContainer> GetPanelCardDisplays = new List<GachaCardDisplayContainer>();

        /// <summary>
        /// Handle of the running reveal coroutine; each reveal coroutine sets it back to null at
        /// its end, and IsProcessing reads it.
        /// </summary>
        private Coroutine GetCardsFancyCoroutine;

        /// <summary>
        /// Snapshot of the main card's transform taken in Awake, restored after each multi-card
        /// reveal step, by FinishProcessing and by Clear.
        /// </summary>
        private Transform StartMainCardParent;
        private Vector3 StartMainCardLocalPosition;
        private Vector3 StartMainCardLocalScale;

        /// <summary>
        /// Set by whichever reveal coroutine starts, and FinishProcessing does nothing while it is
        /// true; its default of false means FinishProcessing before any reveal still runs the
        /// reset.
        /// </summary>
        private bool WasSinglePull;

        /// <summary>
        /// Pairs a panel card with its duplicate data; Plaques holds the result item's quantity and
        /// is set only when IsDuplicate is true.
        /// </summary>
        public class GachaCardDisplayContainer
        {
            public bool IsDuplicate;
            public int Plaques;
            public MyCardDisplay CardDisplay;
        }

        public bool IsProcessing()
        {
            return GetCardsFancyCoroutine != null;
        }

        /// <summary>
        /// Ends a multi-card reveal at once: stops the coroutine, ends the spin, hides the spin
        /// area and its parent, restores the main card and makes every panel card visible. A
        /// single-card reveal is left to finish on its own.
        /// </summary>
        public void FinishProcessing()
        {
            if (!WasSinglePull)
            {
                if (GetCardsFancyCoroutine != null)
                {
                    StopCoroutine(GetCardsFancyCoroutine);
                    GetCardsFancyCoroutine = null;
                }

                CardSpinDisplay.FinishProcessing();
                // The spin display's parent hidden here is re-activated only by Clear.
                CardSpinDisplay.transform.parent.gameObject.SetActive(false);
                CardSpinDisplay.gameObject.SetActive(false);
                MainCardDisplay.transform.parent = StartMainCardParent;
                MainCardDisplay.transform.localPosition = StartMainCardLocalPosition;
                MainCardDisplay.transform.localScale = StartMainCardLocalScale;

                for (int i = 0; i < GetPanelCardDisplays.Count; i++)
                {
                    GetPanelCardDisplays[i].CardDisplay.GetCanvasGroup().alpha = 1;
                }
            }
        }

        /// <summary>
        /// Prepares for a new pull: re-activates the spin area's parent that FinishProcessing may
        /// have hidden, makes the main card invisible and puts it back, then destroys every panel
        /// card and empties the list.
        /// </summary>
        public void Clear()
        {
            CardSpinDisplay.transform.parent.gameObject.SetActive(true);
            CardSpinDisplay.gameObject.SetActive(false);
            MainCardDisplay.CanvasGroup.alpha = 0;
            MainCardDisplay.transform.parent = StartMainCardParent;
            MainCardDisplay.transform.localPosition = StartMainCardLocalPosition;
            MainCardDisplay.transform.localScale = StartMainCardLocalScale;

            for (int i = 0; i < GetPanelCardDisplays.Count; i++)
            {
                Destroy(GetPanelCardDisplays[i].CardDisplay.gameObject);
            }

            GetPanelCardDisplays.Clear();
        }

        /// <summary>
        /// Panel cards start at alpha 0 so each appears only when its reveal step sets alpha to 1.
        /// A result with a non-null Item is marked as a duplicate with the item's quantity. One
        /// entry in the list runs the single reveal, more run the sequential reveal, and none
        /// starts no coroutine, so IsProcessing stays false.
        /// </summary>
        public void ShowCards(List<GachaResultContainer> gachaResultContainers)
        {
            CardContainerCanvasGroup.alpha = 1;

            foreach (GachaResultContainer container in gachaResultContainers)
            {
                MyCardDisplay cardDisplay = Instantiate(CardDisplayPrefab, CardDisplayPrefab.transform.parent);
                cardDisplay.gameObject.SetActive(true);
                cardDisplay.GetCanvasGroup().alpha = 0;

                GachaCardDisplayContainer displayContainer = new GachaCardDisplayContainer();
                displayContainer.CardDisplay = cardDisplay;
       
                cardDisplay.Show(container.ClientCard);
                cardDisplay.HideLevelAndStats();

                if (container.Item == null)
                {                
                    displayContainer.IsDuplicate = false;
                }
                else
                {            
                    cardDisplay.ShowDuplicate(container.Item.Quantity);

                    displayContainer.CardDisplay = cardDisplay;
                    displayContainer.Plaques = container.Item.Quantity;
                    displayContainer.IsDuplicate = true;
                }

                GetPanelCardDisplays.Add(displayContainer);
            }

            if (GetPanelCardDisplays.Count == 1)
            {
                GetCardsFancyCoroutine = StartCoroutine(GetSingleCardsCo(GetPanelCardDisplays[0]));
            }
            else if (GetPanelCardDisplays.Count > 1)
            {
                GetCardsFancyCoroutine = StartCoroutine(GetCardsFancyShowCo(GetPanelCardDisplays));
            }
        }

        /// <summary>
        /// Loads the card into the spin display and the main card, waits the spin animation's
        /// length, then plays the sound and effect. The main card is lifted two levels up the
        /// hierarchy; setting Transform.parent keeps its world position, so it stays in place while
        /// leaving its container. It is not moved back here; Clear does that.
        /// </summary>
        private IEnumerator GetSingleCardsCo(GachaCardDisplayContainer cardDisplayContainer)
        {
            WasSinglePull = true;

            MainCardDisplay.HideDuplicate();

            CardSpinDisplay.SetCardContainer(cardDisplayContainer);
            MainCardDisplay.Show(cardDisplayContainer.CardDisplay.ClientCard);
            MainCardDisplay.HideLevelAndStats();

            if (cardDisplayContainer.IsDuplicate)
            {
                MainCardDisplay.ShowDuplicate(cardDisplayContainer.Plaques);
            }

            CardSpinDisplay.gameObject.SetActive(true);
            CardSpinDisplay.PlayAnimation();

            yield return new WaitForSeconds(CardSpinDisplay.GetAnimationLength());

            AudioManager.Instance.PlayEffect(SoundEffect.CardLevelUp);
            ShowMainCardEffect.Play();

            MainCardDisplay.transform.parent = MainCardDisplay.transform.parent.parent.parent;
            CardSpinDisplay.gameObject.SetActive(false);

            GetCardsFancyCoroutine = null;
        }

        /// <summary>
        /// Reveals each card in order with the same spin as a single pull, then after 1.5 s stops
        /// the spin particles, waits 0.5 s and flies the main card onto its panel card before
        /// showing that card, resetting the main card and waiting 0.7 s before the next.
        /// </summary>
        private IEnumerator GetCardsFancyShowCo(List<GachaCardDisplayContainer> cardDisplayContainers)
        {
            WasSinglePull = false;

            float moveSpeed = 0.65f;
            float scaleSpeed = 0.1f;
            float delayBetweenCards = 0.7f;

            foreach (GachaCardDisplayContainer container in cardDisplayContainers)
            {
                CardSpinDisplay.SetCardContainer(container);

                // Clears duplicate marking left from the previous card, since ShowDuplicate is
                // called only for duplicates.
                MainCardDisplay.HideDuplicate();

                MainCardDisplay.Show(container.CardDisplay.ClientCard);
                MainCardDisplay.HideLevelAndStats();

                if (container.IsDuplicate)
                {
                    MainCardDisplay.ShowDuplicate(container.Plaques);
                }

                CardSpinDisplay.gameObject.SetActive(true);
                CardSpinDisplay.PlayAnimation();
                yield return new WaitForSeconds(CardSpinDisplay.GetAnimationLength());

                MainCardDisplay.transform.parent = MainCardDisplay.transform.parent.parent.parent;
                CardSpinDisplay.gameObject.SetActive(false);

                AudioManager.Instance.PlayEffect(SoundEffect.CardLevelUp);
                ShowMainCardEffect.Play();

                yield return new WaitForSeconds(1.5f);

                CardSpinDisplay.StopParticleEffects(false);

                yield return new WaitForSeconds(0.5f);

                // The fly-in ends when position and scale both match the panel card, or after 0.75
                // s of summed fixedDeltaTime; at a fixedDeltaTime of 0.02 that is at most 38
                // steps. Position moves at most 0.65 units per step and scale moves 0.1 of the way
                // by Vector3.Slerp, so either may still differ when time runs out.
                float elapsedTime = 0;

                while ((MainCardDisplay.transform.position != container.CardDisplay.transform.position ||
                        MainCardDisplay.transform.localScale != container.CardDisplay.transform.localScale) &&
                       elapsedTime < 0.75f)
                {
                    elapsedTime += Time.fixedDeltaTime;

                    MainCardDisplay.transform.position = Vector3.MoveTowards(MainCardDisplay.transform.position,
                        container.CardDisplay.transform.position, moveSpeed);
                    MainCardDisplay.transform.localScale = Vector3.Slerp(MainCardDisplay.transform.localScale,
                        container.CardDisplay.transform.localScale, scaleSpeed);

                    yield return new WaitForFixedUpdate();
                }

                AudioManager.Instance.PlayEffect(SoundEffect.GenericMenuClick);

                // The panel card becomes visible only now, as the main card reaches it.
                container.CardDisplay.GetCanvasGroup().alpha = 1;

                // Returning the main card to its start parent before the next card makes the
                // two-level reparent above start from the same place every time.
                MainCardDisplay.transform.parent = StartMainCardParent;
                MainCardDisplay.transform.localPosition = StartMainCardLocalPosition;
                MainCardDisplay.transform.localScale = StartMainCardLocalScale;

                yield return new WaitForSeconds(delayBetweenCards);
            }

            GetCardsFancyCoroutine = null;
        }

        /// <summary>
        /// Captures the main card's starting transform before any reveal moves it; Clear,
        /// FinishProcessing and the multi-card reveal restore these values.
        /// </summary>
        private void Awake()
        {
            StartMainCardParent = MainCardDisplay.transform.parent;
            StartMainCardLocalPosition = MainCardDisplay.transform.localPosition;
            StartMainCardLocalScale = MainCardDisplay.transform.localScale;
        }
    }
}
