/*
 * Fills a card's stat panel, either from an owned card or from a bare ability. Setup for a card
 * first runs the ability overload, then overwrites the gem, level and outline. On large displays
 * it also writes the stats, using the card's own health and damage values. Executive cards hide
 * the level and stars, hide the stat rows and centre the name on large displays. On large displays
 * Awake caches the name's position, alignment and size, and Setup restores them for non-executive
 * cards. HideLevelAndStats changes the font size, star grid and name panel height, and neither
 * Setup overload resets these.
 */
using MeldaRa;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
    public class MyCardStatsDisplay : MonoBehaviour
    {
        //*Gemstone damage stats
        //** Stats are much larger now, and not all of them are necessary at smaller display sizes
        public bool IsLargeDisplay;

        public Image OutlineImage;

        public Text DisplayName;
        public Image GemImage;
        public Text LevelText;
        public Transform StarsParent;
        public Text HealthText;
        public Text RedText;
        public Text GreenText;
        public Text BlueText;
        public Text YellowText;
        public Text PurpleText;

        /// <summary>
        /// Filled in Awake only on large displays. If Setup runs before the object has ever been
        /// active, these are still defaults, and the name goes to the origin with zero size.
        /// </summary>
        Vector2 startNameTextPosition;
        TextAnchor startNameTextAlignment;
        Vector2 startNameSizeDelta;

        public void Setup(ClientCard clientCard)
        {
            // Runs the ability overload first, so the "-" placeholder level and the ability's base
            // stats it writes are overwritten below.
            Setup(clientCard.GetAbility(), clientCard.IsExecutiveCard());
            // Executive cards show the executive gem instead of the ability's type.
            GemImage.sprite = DynamicUI.Instance.CardDisplaySpritePicker.GetGem(clientCard.IsExecutiveCard() ? BmType.Executive : clientCard.GetAbility().bmType);
            GemImage.SetNativeSize();
            LevelText.text = clientCard.Level.ToString();
            // Picks either the guild or the normal outline, in the variant for this display size.
            OutlineImage.sprite = ClientContext.Default().CardManager.IsGuildCard(clientCard) ? DynamicUI.Instance.CardDisplaySpritePicker.GetGuildCardOutline(IsLargeDisplay) : DynamicUI.Instance.CardDisplaySpritePicker.GetCardOutline(IsLargeDisplay);

            LevelText.gameObject.SetActive(!clientCard.IsExecutiveCard());
            // The level title is found by name as a sibling of the level text and is toggled
            // together with it.
            LevelText.transform.parent.FindChild("LevelTitleText").gameObject.SetActive(!clientCard.IsExecutiveCard());

            // Stars are hidden for executives, even though SetStars already set the child states
            // in the overload above.
            StarsParent.gameObject.SetActive(!clientCard.IsExecutiveCard());

            if (IsLargeDisplay)
            {
                HealthText.transform.parent.gameObject.SetActive(!clientCard.IsExecutiveCard());
                RedText.transform.parent.gameObject.SetActive(!clientCard.IsExecutiveCard());
                GreenText.transform.parent.gameObject.SetActive(!clientCard.IsExecutiveCard());
                BlueText.transform.parent.gameObject.SetActive(!clientCard.IsExecutiveCard());
                YellowText.transform.parent.gameObject.SetActive(!clientCard.IsExecutiveCard());
                PurpleText.transform.parent.gameObject.SetActive(!clientCard.IsExecutiveCard());

                DisplayName.rectTransform.anchoredPosition = !clientCard.IsExecutiveCard() ? startNameTextPosition : new Vector2(0, startNameTextPosition.y);
                // Executives get a fixed width here. The ability overload never sets sizeDelta, so
                // a later call to it keeps whichever width this line left.
                DisplayName.GetComponent<RectTransform>().sizeDelta = !clientCard.IsExecutiveCard() ? startNameSizeDelta : new Vector2(2360, startNameSizeDelta.y);
                DisplayName.alignment = !clientCard.IsExecutiveCard() ? startNameTextAlignment : TextAnchor.MiddleCenter;
                // Mathf.RoundToInt rounds halves to the even number, so 12.5 shows as 12 and 13.5
                // as 14.
                HealthText.text = Mathf.RoundToInt(clientCard.GetHealth()).ToString();
                RedText.text = Mathf.RoundToInt(clientCard.GetDamageValue(BmType.Red)).ToString();
                GreenText.text = Mathf.RoundToInt(clientCard.GetDamageValue(BmType.Green)).ToString();
                BlueText.text = Mathf.RoundToInt(clientCard.GetDamageValue(BmType.Blue)).ToString();
                // The yellow row shows Light damage and the purple row shows Dark damage. The
                // ability overload fills the same rows from whiteAttack and blackAttack.
                YellowText.text = Mathf.RoundToInt(clientCard.GetDamageValue(BmType.Light)).ToString();
                PurpleText.text = Mathf.RoundToInt(clientCard.GetDamageValue(BmType.Dark)).ToString();
            }
        }

        public void Setup(Ability ability, bool isExecutive)
        {
            GemImage.sprite = DynamicUI.Instance.CardDisplaySpritePicker.GetGem(isExecutive ? BmType.Executive : ability.bmType);
            SetStars(ability);
            // A bare ability has no level, so a dash is shown in its place.
            LevelText.text = "-";
            if (IsLargeDisplay)
            {
                HealthText.transform.parent.gameObject.SetActive(!isExecutive);
                RedText.transform.parent.gameObject.SetActive(!isExecutive);
                GreenText.transform.parent.gameObject.SetActive(!isExecutive);
                BlueText.transform.parent.gameObject.SetActive(!isExecutive);
                YellowText.transform.parent.gameObject.SetActive(!isExecutive);
                PurpleText.transform.parent.gameObject.SetActive(!isExecutive);

                // Only position and alignment are restored here, not size.
                DisplayName.rectTransform.anchoredPosition = !isExecutive ? startNameTextPosition : new Vector2(0, startNameTextPosition.y);
                DisplayName.alignment = !isExecutive ? startNameTextAlignment : TextAnchor.MiddleCenter;
                DisplayName.text = ability.name.ToUpper();
                HealthText.text = Mathf.RoundToInt(ability.hp).ToString();
                PurpleText.text = Mathf.RoundToInt(ability.blackAttack).ToString();
                YellowText.text = Mathf.RoundToInt(ability.whiteAttack).ToString();
                GreenText.text = Mathf.RoundToInt(ability.greenAttack).ToString();
                BlueText.text = Mathf.RoundToInt(ability.blueAttack).ToString();
                RedText.text = Mathf.RoundToInt(ability.redAttack).ToString();
            }
        }

        public void HideLevelAndStats()
        {
            if (IsLargeDisplay)
            {
                //** New Setup: shows card name, gemstone and stars UI only. Others hidden
                var nameRectParent = DisplayName.transform.parent.GetComponent<RectTransform>();
                // Keeps the name panel's width and sets its height to 90.
                nameRectParent.sizeDelta = new Vector2(nameRectParent.sizeDelta.x, 90);
                DisplayName.alignment = TextAnchor.MiddleCenter;
                // Centres the name horizontally and keeps its vertical position.
                DisplayName.transform.localPosition = new Vector2(0, DisplayName.transform.localPosition.y);

                var rect = DisplayName.GetComponent<RectTransform>();
                rect.sizeDelta = new Vector2(2348, 360);
                DisplayName.fontSize = 270;
                DisplayName.resizeTextMaxSize = 270;

                var starsGrid = StarsParent.GetComponent<UnityEngine.UI.GridLayoutGroup>();
                starsGrid.cellSize = new Vector2(76, 76); //new stars sizing
                // Keeps the stars' horizontal position and moves them to a fixed height.
                StarsParent.transform.localPosition = new Vector2(StarsParent.transform.localPosition.x, -410);

                // Hides the whole level row through its parent. Setup only toggles the level text
                // and its title, so it never shows this row again.
                LevelText.transform.parent.gameObject.SetActive(false);
                HealthText.transform.parent.gameObject.SetActive(false);
                RedText.transform.parent.gameObject.SetActive(false);
                GreenText.transform.parent.gameObject.SetActive(false);
                BlueText.transform.parent.gameObject.SetActive(false);
                YellowText.transform.parent.gameObject.SetActive(false);
                PurpleText.transform.parent.gameObject.SetActive(false);
            }
        }

        private void SetStars(Ability ability)
        {
            // Unlisted star ratings fall back to 3 stars. Any star children beyond maxStars are
            // hidden, so StarsParent needs at least 5 children to show Five.
            int maxStars = 3;
            switch (ability.StarRating)
            {
                case StarRating.Three:
                    maxStars = 3;
                    break;
                case StarRating.Four:
                    maxStars = 4;
                    break;
                case StarRating.Five:
                    maxStars = 5;
                    break;
            }

            // Children switch on in child order. With Four and six children, children 0 to 3 are
            // shown and 4 and 5 are hidden.
            for (var i = 0; i < StarsParent.childCount; i++)
            {
                StarsParent.GetChild(i).gameObject.SetActive(i < maxStars);
            }
        }

        void Awake()
        {
            // Small displays skip this, since they never reposition the name.
            if (IsLargeDisplay)
            {
                startNameTextPosition = DisplayName.rectTransform.anchoredPosition;
                startNameTextAlignment = DisplayName.alignment;
                startNameSizeDelta = DisplayName.GetComponent<RectTransform>().sizeDelta;
            }
        }
    }
}
