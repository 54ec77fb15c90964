/*
 * Shows one deck slot's executive card in battle, with a token for each staff card in that slot
 * and a gem bar filled from the slot's matched-tile counter. Setup reads the slot from DeckData,
 * caches the card and its BmType, then draws the card, rebuilds the tokens and sets the gem fill.
 * DeckData is kept so later tile-match events can refill the gem. While enabled, it listens to
 * server game events: a played card matching one of its tokens runs a staff-card animation, and a
 * tile match by the main player updates the gem. Taps forward to onClickedCard and long presses
 * open the info popup. Most animations advance once per fixed update, so their speed is derived
 * from Time.fixedDeltaTime.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MeldaRa;
using MeldaRa.ClientModels;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
    public class ExecutiveCardDisplay : MonoBehaviour
    {
        public delegate void OnClickedCardEvent(ExecutiveCardDisplay cardDisplay);
        /// <summary>
        /// Defaults to an empty lambda, so OnCardClicked can invoke it without a null check when no
        /// listener has been added.
        /// </summary>
        public OnClickedCardEvent onClickedCard = cardDisplay => { };

        [SerializeField] private Button Button;
        [SerializeField] private Image GreyOutImage;
        [SerializeField] private LongPressDetector LongPressDetector;
        [SerializeField] private MyCardDisplay CardDisplay;
        [SerializeField] private MyCardDisplay StaffCardPlayedDisplay;

        [SerializeField] private Image GemImage;
        [SerializeField] private Image GemFillImage;
        [SerializeField] private Image GemFillGlowImage;

        [SerializeField] private Transform StaffCardsParent;
        [SerializeField] private ExecutiveCardStaffToken StaffTokenPrefab;

        [SerializeField] private CanvasGroup AvatarCanvasGroup;
        [SerializeField] private Image AvatarImage;

        [SerializeField] private MyCardDisplay StaffCardDisplay;
        [SerializeField] private ParticleSystem StaffCardDisplayParticles;

        [SerializeField] private BmTypeParticleSystem[] BarGlowParticles = null;
        [SerializeField] private BmTypeParticleSystem[] CardGlowParticles = null;
        [SerializeField] private BmTypeColor[] BarFillColors = null;

        [SerializeField] private BmTypeParticleSystem[] ExecActivatedParticles = null;
        [SerializeField] private BmTypeParticleSystem[] StaffCardActivatedParticles = null;

        /// <summary>
        /// Filled by CreateStaffCards with one token per card in the slot, and searched by card Id
        /// in OnCardPlayed.
        /// </summary>
        private List<ExecutiveCardStaffToken> StaffTokens = new List<ExecutiveCardStaffToken>();
        public ClientCard ClientCard { get; private set; }
        public int DeckSlotId { get; private set; }
        private float CooldownTimer;
        private float GemFillAmount;
        /// <summary>
        /// Value from the previous UpdateGemFill call; a drop below it triggers the bar glow. It
        /// starts at 0, so a first call with a count of 0 or more never glows.
        /// </summary>
        private float LastGemFillAmount;
        /// <summary>
        /// Set by CardWasActivated and never cleared here, so once the card is used, EnableCard no
        /// longer removes the grey-out.
        /// </summary>
        private bool HasBeenUsed;
        private CardAbility CardAbility;
        private BmType BmType;

        /// <summary>
        /// Handle to the running avatar fade, so PlayExecActedEffect can stop an earlier fade
        /// before starting another; cleared when the fade finishes.
        /// </summary>
        private Coroutine AvatarImageFadeCoroutine;
        /// <summary>
        /// Resting spot of StaffCardDisplay captured in Setup; each staff-card animation puts the
        /// display back here before moving it toward the centre.
        /// </summary>
        private Vector3 StaffCardDisplayStartLocalPosition;

        private DeckData DeckData;

        /// <summary>
        /// Order matters: BmType must be read before the colour lookups and UpdateCardDisplay, and
        /// DeckSlotId must be set before CreateStaffCards and UpdateGemFill, which both look up the
        /// slot by it.
        /// </summary>
        public void Setup(int slotId, DeckData deckData)
        {
            DeckData = deckData;
            ClientCard clientCard = null;
            if (deckData.HasExecutiveCardInSlot(slotId))
            {
                var slotData = deckData.GetSlot(slotId);
                clientCard = slotData.ExecutiveCard;
            }
            ClientCard = clientCard;

            DeckSlotId = slotId;
            BmType = DeckData.GetSlotBmType(slotId);
            // The avatar overlay starts hidden; PlayExecAvatarImageCo fades it in when the card is
            // activated.
            AvatarCanvasGroup.alpha = 0;
            // The BarFillColors entry for this slot's BmType tints the avatar backdrop;
            // SingleOrDefault throws if more than one entry has that type.
            AvatarCanvasGroup.GetComponent<Image>().color = BarFillColors.SingleOrDefault(x => x.BmType == BmType).Color;
            AvatarImage.sprite = CatalogImages.GetCardImage(ClientCard.GetAbility().CardImage, ImageVariant.Medium);
            AvatarImage.GetComponent<Outline>().effectColor = BarFillColors.SingleOrDefault(x => x.BmType == BmType).Color;
            StaffCardDisplayStartLocalPosition = StaffCardDisplay.transform.localPosition;

            UpdateCardDisplay();
            CreateStaffCards(deckData);
            UpdateGemFill(deckData);
            EnableCard();
        }

        private void UpdateCardDisplay()
        {
            CardDisplay.Show(ClientCard);
            GemImage.sprite = DynamicUI.Instance.GetGemFromBmType(BmType);
            EnableCardGlowEffect(BmType);
        }
        
        /// <summary>
        /// Destroys the previous tokens first, so calling Setup again does not stack duplicate
        /// tokens.
        /// </summary>
        private void CreateStaffCards(DeckData deckData)
        {
            foreach (var t in StaffTokens)
            {
                Destroy(t.gameObject);
            }
            StaffTokens.Clear();

            var slotData = deckData.GetSlot(DeckSlotId);
            foreach (var card in slotData.Cards)
            {
                // Each copy goes under the prefab's own parent, so the template sits in the same
                // layout. SetActive(true) shows the copy even when the template is inactive.
                var token = Instantiate(StaffTokenPrefab, StaffTokenPrefab.transform.parent);
                token.gameObject.SetActive(true);
                token.transform.localScale = Vector3.one;
                token.Setup(card, BarFillColors.SingleOrDefault(x => x.BmType == BmType).Color);
                StaffTokens.Add(token);
            }
        }

        /// <summary>
        /// Does nothing once HasBeenUsed is set, so a used card stays greyed out.
        /// </summary>
        public void EnableCard()
        {
            if (!HasBeenUsed)
            {
                GreyOutImage.gameObject.SetActive(false);
                EnableCardGlowEffect(BmType);
            }
        }

        /// <summary>
        /// Marks the card used before the effects run, so a later EnableCard leaves it greyed. The
        /// glow is switched off while the pulse and flip play.
        /// </summary>
        public void CardWasActivated()
        {
            HasBeenUsed = true;
            
            AudioManager.Instance.PlayEffect(SoundEffect.BattleExecCardActivated);
            PlayExecActedEffect(BmType);
            DisableCardGlowEffects();
            StartCoroutine(PulseExecCardCo());
        }

        /// <summary>
        /// Unlike EnableCard, this ignores HasBeenUsed.
        /// </summary>
        public void DisableCard()
        {
            GreyOutImage.gameObject.SetActive(true);
            DisableCardGlowEffects();
        }

        /// <summary>
        /// Grows x and y scale by 0.02 over 8 fixed steps (+0.16), starts the flip in parallel,
        /// then shrinks by the same total. Scale ends where it began unless something else changes
        /// it meanwhile.
        /// </summary>
        IEnumerator PulseExecCardCo()
        {
            for (int i = 0; i < 8; i++)
            {
                CardDisplay.transform.localScale += new Vector3(0.02f, 0.02f, 0f);
                yield return new WaitForFixedUpdate();
            }

            StartCoroutine(FlipExecutiveToBackCo());
            yield return new WaitForFixedUpdate();

            for (int i = 0; i < 8; i++)
            {
                CardDisplay.transform.localScale -= new Vector3(0.02f, 0.02f, 0f);
                yield return new WaitForFixedUpdate();
            }
        }

        /// <summary>
        /// Example: with a fixedDeltaTime of 0.02, rotationDuration covers 10 steps, so the card
        /// turns 18 degrees per step. It reaches 90 after 5 steps, switches to its back, and
        /// returns to 0 in 5 more, taking 0.2 s in all.
        /// </summary>
        private IEnumerator FlipExecutiveToBackCo()
        {
            var rotationDuration = 0.2f;
            var rotationSpeed = 180f / (rotationDuration / Time.fixedDeltaTime);
            
            CardDisplay.transform.localEulerAngles = new Vector3(0f, 0f, 0f);

            // Stops once the card is edge-on (90 degrees or past), so the face swap below is not
            // visible.
            while (CardDisplay.transform.localEulerAngles.y < 90)
            {
                CardDisplay.transform.localEulerAngles += new Vector3(0f, rotationSpeed, 0f);
                yield return new WaitForFixedUpdate();
            }

            CardDisplay.ShowCardBack();
            
            // Euler angles read back in 0–360, so the angle is tracked here and clamped at 0 to
            // end this loop.
            var angle = CardDisplay.transform.localEulerAngles.y;
            while (angle > 0)
            {
                angle = Mathf.Max(angle - rotationSpeed, 0f);
                CardDisplay.transform.localEulerAngles = new Vector3(0f, angle, 0f);
                yield return new WaitForFixedUpdate();
            }
        }

        /// <summary>
        /// Registers the tap and long-press handlers once, for the life of the component.
        /// </summary>
        private void Start()
        {
            LongPressDetector.AddTapAction(OnCardClicked);
            LongPressDetector.AddLongPressAction(OnLongPress);
        }

        /// <summary>
        /// Paired with OnDisable, so an inactive display receives no server game events.
        /// </summary>
        private void OnEnable()
        {
            ClientContext.Default().ServerGameEvents.onCardPlayed += OnCardPlayed;
            ClientContext.Default().ServerGameEvents.OnTileMatched += OnTileMatched;
        }

        private void OnDisable()
        {
            ClientContext.Default().ServerGameEvents.onCardPlayed -= OnCardPlayed;
            ClientContext.Default().ServerGameEvents.OnTileMatched -= OnTileMatched;
        }

        /// <summary>
        /// Only the main player's plays count. Matching by card Id against this slot's tokens means
        /// staff cards from other slots are ignored here.
        /// </summary>
        private void OnCardPlayed(int playerId, ClientCard clientCard)
        {
            if (ClientContext.Default().ClientGame.IsMainPlayer(playerId))
            {
                var token = StaffTokens.FirstOrDefault(x => x.ClientCard.Id == clientCard.Id);
                if (token != null)
                {
                    StartCoroutine(PlayedStaffCardCo(token.ClientCard));
                }
            }
        }

        /// <summary>
        /// Resets position, scale and alpha before showing the card, so a repeated play starts from
        /// the same state. Movement and growth run in parallel with the fade-in. Example: at 0.02
        /// per fixed step, fadeSpeed is 0.1, so the fade-in takes 10 steps.
        /// </summary>
        private IEnumerator PlayedStaffCardCo(ClientCard staffCard)
        {
            AudioManager.Instance.PlayEffect(SoundEffect.BattleExecCardSelect);

            StaffCardDisplay.transform.localPosition = StaffCardDisplayStartLocalPosition;
            StaffCardDisplay.transform.localScale = Vector3.one;
            StaffCardDisplay.CanvasGroup.alpha = 0;
            StaffCardDisplay.Show(staffCard);

            StartCoroutine(MoveStaffCardTowardsCenterCo());
            StartCoroutine(GrowStaffCardCo());

            var fadeDuration = 0.2f;
            var fadeSpeed = 1f / (fadeDuration/Time.fixedDeltaTime);
            while (StaffCardDisplay.CanvasGroup.alpha < 1f)
            {
                StaffCardDisplay.CanvasGroup.alpha += fadeSpeed;
                yield return new WaitForFixedUpdate();
            }

            for (var i = 0; i < ExecActivatedParticles.Length; i++)
            {
                // Picked by the staff card's own bmType, not by this slot's BmType.
                if (ExecActivatedParticles[i].BmType == staffCard.GetAbility().bmType)
                {
                    StartCoroutine(PlayExecActedEffectCo(ExecActivatedParticles[i].Particles));
                }
            }


            yield return new WaitForSeconds(1.0f);

            // The activation particles play after a one-second hold; the card then waits 0.15 s
            // and fades out at the same rate it faded in.
            PlayStaffCardActivatedParticles(staffCard.GetAbility().bmType);
            AudioManager.Instance.PlayEffect(SoundEffect.BattleChain4);

            yield return new WaitForSeconds(0.15f);
            
            while (StaffCardDisplay.CanvasGroup.alpha > 0f)
            {
                StaffCardDisplay.CanvasGroup.alpha -= fadeSpeed;
                yield return new WaitForFixedUpdate();
            }
        }

        /// <summary>
        /// Waits 0.25 s, then grows with a step that starts at 0.05 and rises by 0.005 per fixed
        /// update, capped at 0.2. Example from scale 1: 13 steps add about 1.04, so the loop ends
        /// near 2.04, overshooting 2 by less than one step.
        /// </summary>
        private IEnumerator GrowStaffCardCo()
        {
            yield return new WaitForSeconds(0.25f);

            var factor = 2f;
            var growSpeed = 0.05f;
            while (StaffCardDisplay.transform.localScale.x < factor)
            {
                StaffCardDisplay.transform.localScale += new Vector3(growSpeed, growSpeed, 0f);
                growSpeed += 0.005f;
                growSpeed = Mathf.Min(growSpeed, 0.2f);
                yield return new WaitForFixedUpdate();
            }
        }

        /// <summary>
        /// The step starts at 2 units, rises by 0.75 per fixed update, and is capped at 20.
        /// MoveTowards never passes its target, so the display lands on zero and the loop ends.
        /// </summary>
        private IEnumerator MoveStaffCardTowardsCenterCo()
        {
            var moveSpeed = 2f;
            while (StaffCardDisplay.transform.localPosition != Vector3.zero)
            {
                StaffCardDisplay.transform.localPosition = Vector3.MoveTowards(StaffCardDisplay.transform.localPosition, Vector3.zero, moveSpeed);
                moveSpeed += 0.75f;
                moveSpeed = Mathf.Min(moveSpeed, 20f);
                yield return new WaitForFixedUpdate();
            }
        }

        /// <summary>
        /// Compares against the main player's Id, so tile matches by other players leave the gem
        /// unchanged.
        /// </summary>
        private void OnTileMatched(int playerId)
        {
            if (playerId == ClientContext.Default().ClientGame.GetMainPlayer().Id)
            {
                UpdateGemFill(DeckData);
            }
        }

        /// <summary>
        /// Bar height is TilesMatched divided by Defaults.TilesPerCardPlayed, clamped to 0–1. A
        /// count of half that constant gives a half-height bar, and any count at or above it gives
        /// a full bar. The glow plays only when the count falls below the value from the previous
        /// call.
        /// </summary>
        private void UpdateGemFill(DeckData deckData)
        {
            var counters = deckData.GetSlot(DeckSlotId).DeckSlotCounters;

            GemFillImage.color = BarFillColors.SingleOrDefault(x => x.BmType == BmType).Color;
            GemFillGlowImage.color = BarFillColors.SingleOrDefault(x => x.BmType == BmType).Color;

            GemFillAmount = counters.TilesMatched;

            if (GemFillAmount < LastGemFillAmount)
            {
                PlayBarGlowEffect(BmType);
            }

            // Only the y scale carries the fill; x is kept as it was.
            GemFillImage.transform.localScale = new Vector2(GemFillImage.transform.localScale.x, Mathf.Clamp01(GemFillAmount / Defaults.TilesPerCardPlayed));
            LastGemFillAmount = GemFillAmount;
        }

        /// <summary>
        /// Ignored while the card info popup is showing.
        /// </summary>
        private void OnCardClicked()
        {
            if (!CardInfoPopupController.Instance.IsShowingPopup())
            {
                onClickedCard(this);
            }
        }

        private void OnLongPress()
        {
            CardInfoPopupController.Instance.ShowPopup(ClientCard.GetAbility(), ClientCard.IsExecutiveCard());
        }

        /// <summary>
        /// Starts every BarGlowParticles entry whose type matches, not just the first.
        /// </summary>
        private void PlayBarGlowEffect(BmType bmType)
        {
            for (int i = 0; i < BarGlowParticles.Length; i++)
            {
                if (BarGlowParticles[i].BmType == bmType)
                {
                    StartCoroutine(PlayBarGlowEffectCo(BarGlowParticles[i].Particles));
                }
            }
        }

        /// <summary>
        /// Hides the object after one main duration, without waiting for the particles already
        /// emitted to finish.
        /// </summary>
        private IEnumerator PlayBarGlowEffectCo(ParticleSystem particles)
        {
            particles.gameObject.SetActive(true);
            particles.Play();
            yield return new WaitForSeconds(particles.main.duration);
            particles.gameObject.SetActive(false);
        }

        /// <summary>
        /// Turns on and plays the entries matching bmType and hides all the others, so only one
        /// type glows at a time.
        /// </summary>
        private void EnableCardGlowEffect(BmType bmType)
        {
            for (int i = 0; i < CardGlowParticles.Length; i++)
            {
                if (CardGlowParticles[i].BmType == bmType)
                {
                    CardGlowParticles[i].Particles.gameObject.SetActive(true);
                    CardGlowParticles[i].Particles.Play();
                }
                else
                {
                    CardGlowParticles[i].Particles.gameObject.SetActive(false);
                }
            }
        }

        private void DisableCardGlowEffects()
        {
            for (int i = 0; i < CardGlowParticles.Length; i++)
            {
                CardGlowParticles[i].Particles.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Stopping the earlier fade lets the new fade-in continue from the current alpha rather
        /// than fight the old coroutine.
        /// </summary>
        private void PlayExecActedEffect(BmType bmType)
        {
            for (int i = 0; i < ExecActivatedParticles.Length; i++)
            {
                if (ExecActivatedParticles[i].BmType == bmType)
                {
                    StartCoroutine(PlayExecActedEffectCo(ExecActivatedParticles[i].Particles));
                }
            }

            if (AvatarImageFadeCoroutine != null)
            {
                StopCoroutine(AvatarImageFadeCoroutine);
            }
            AvatarImageFadeCoroutine = StartCoroutine(PlayExecAvatarImageCo());
        }

        /// <summary>
        /// Matching entries play with their children and the rest are hidden. Nothing here switches
        /// them off afterward.
        /// </summary>
        private void PlayStaffCardActivatedParticles(BmType bmType)
        {
            for (int i = 0; i < StaffCardActivatedParticles.Length; i++)
            {
                if (StaffCardActivatedParticles[i].BmType == bmType)
                {
                    StaffCardActivatedParticles[i].Particles.gameObject.SetActive(true);
                    StaffCardActivatedParticles[i].Particles.Play(withChildren: true);
                }
                else
                {
                    StaffCardActivatedParticles[i].Particles.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Fades in over 0.25 s, holds 1.5 s, then fades out at the same rate. Example: with a
        /// fixedDeltaTime of 0.02, speed is 0.08 per step, so each fade takes about 13 steps.
        /// </summary>
        private IEnumerator PlayExecAvatarImageCo()
        {
            var duration = 0.25f;
            var delayBeforeFadeOut = 1.5f;
            var speed = 1f / (duration / Time.fixedDeltaTime);
            while (AvatarCanvasGroup.alpha < 1f)
            {
                AvatarCanvasGroup.alpha += speed;
                yield return new WaitForFixedUpdate();
            }

            yield return new WaitForSeconds(delayBeforeFadeOut);

            while (AvatarCanvasGroup.alpha > 0f)
            {
                AvatarCanvasGroup.alpha -= speed;
                yield return new WaitForFixedUpdate();
            }

            AvatarImageFadeCoroutine = null;
        }

        /// <summary>
        /// Uses the same show, wait one main duration, then hide pattern as PlayBarGlowEffectCo.
        /// </summary>
        private IEnumerator PlayExecActedEffectCo(ParticleSystem particles)
        {
            particles.gameObject.SetActive(true);
            particles.Play();
            yield return new WaitForSeconds(particles.main.duration);
            particles.gameObject.SetActive(false);
        }
    }
}
