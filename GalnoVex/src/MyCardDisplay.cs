/*
 * Renders one card tile and reports taps on it. Show fills stats, artwork and background from
 * either a ClientCard, which it remembers, or a bare Ability, which leaves the remembered card
 * untouched. The click listener added in Awake passes that remembered card to OnCardSelected. The
 * other methods toggle overlays: the selection frame, the card back and a duplicate badge with a
 * plaque count and stars.
 */
using MeldaRa;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
    public class MyCardDisplay : MonoBehaviour 
    {
        public bool CanBeSelected;
        public delegate void OnCardSelectedEvent(ClientCard clientCard);
        /// <summary>
        /// Starts as an empty lambda so Awake's listener can invoke it before anything else is
        /// assigned.
        /// </summary>
        public OnCardSelectedEvent OnCardSelected = clientCard => { };

        public ClientCard ClientCard { get; private set; } 

        public Button Button;
        public Image BgImage;
        public Image AvatarImage;
        public Image CardBackImage;
        public GameObject DuplicateGo;
        public Image SelectedImage;

        public CanvasGroup CanvasGroup;

        public MyCardStatsDisplay CardStatsDisplay;

        public CanvasGroup GetCanvasGroup()
        {
            return CanvasGroup;
        }
        /// <summary>
        /// Stats are set up before the artwork, whose resolution follows
        /// CardStatsDisplay.IsLargeDisplay: high-res for large displays and low-res otherwise.
        /// Executive cards get the shared executive background instead of the one for the ability's
        /// bmType.
        /// </summary>
        public void Show(ClientCard clientCard)
        {
            ClientCard = clientCard;
            var ability = clientCard.GetAbility();
            CardStatsDisplay.Setup(clientCard);
            AvatarImage.sprite = CatalogImages.GetCardImage(ability.CardImage, CardStatsDisplay.IsLargeDisplay ? ImageVariant.HighRes : ImageVariant.LowRes);

            BgImage.sprite = clientCard.IsExecutiveCard()
                ? DynamicUI.Instance.CardDisplaySpritePicker.GetExecBackground()
                : DynamicUI.Instance.CardDisplaySpritePicker.GetBackground(ability.bmType);
        }

        /// <summary>
        /// With no ClientCard available, executive status is looked up by ability id in StaticData.
        /// The zoomed parameter is not read here.
        /// </summary>
        public void Show(Ability ability, bool zoomed = true)
        {
            if (CardStatsDisplay == null)
            {
                Debug.Log("null card stats");
                return;
            }

            var isExec = StaticData.HasExecutiveAbilityById(ability.id);
            CardStatsDisplay.Setup(ability, isExec);
            AvatarImage.sprite = CatalogImages.GetCardImage(ability.CardImage, CardStatsDisplay.IsLargeDisplay ? ImageVariant.HighRes : ImageVariant.LowRes);

            BgImage.sprite = isExec
                 ? DynamicUI.Instance.CardDisplaySpritePicker.GetExecBackground()
                 : DynamicUI.Instance.CardDisplaySpritePicker.GetBackground(ability.bmType);
        }

        public void HideLevelAndStats()
        {
            CardStatsDisplay.HideLevelAndStats();
        }
        public void ShowCardBack()
        {
            CardBackImage.gameObject.SetActive(true);
        }

        public void ClearClientCard()
        {
            ClientCard = null;
        }  

        public void Select(bool state)
        {
            // When CanBeSelected is false the call does nothing, so the frame keeps whatever state
            // it had.
            if (CanBeSelected)
            {
                SelectedImage.gameObject.SetActive(state);
            }
        }

        public void ShowDuplicate(int plaques)
        {
            DuplicateGo.SetActive(true);

            // The badge text is the count with an x prefix, so 3 plaques read x3.
            Text duplicatePlaqueText = DuplicateGo.transform.FindChild("Plaque/Text").GetComponent<Text>();
            duplicatePlaqueText.text = string.Format("x{0}", plaques);

            // Takes the first StarRating whose duplicate award equals the plaque count, or the
            // default StarRating if none matches. If its ToInt gives 2, children 0 and 1 of Stars
            // are shown and the rest are hidden.
            StarRating duplicateStar = ShopData.PlaquesAwardedForDuplicate
                .Where(kvp => kvp.Value == plaques)
                .Select(kvp => kvp.Key)
                .FirstOrDefault();

            Transform starsGo = DuplicateGo.transform.FindChild("Stars");
            for (int i = 0; i < starsGo.childCount; i++)
            {
                starsGo.GetChild(i).gameObject.SetActive(i < duplicateStar.ToInt());
            }
        }

        public void HideDuplicate()
        {
            // Also hides the card back that ShowCardBack turned on.
            CardBackImage.gameObject.SetActive(false);
            DuplicateGo.SetActive(false);
        }

        void Awake()
        {
            if (Button)
            {
                // ClientCard is read at click time, so the most recent Show or ClearClientCard
                // decides what is reported.
                Button.onClick.AddListener(() =>
                {
                    OnCardSelected(ClientCard);
                });
            }
        }
    }
}
