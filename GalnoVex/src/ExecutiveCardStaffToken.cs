/*
 * Draws one staff-card token: Setup stores the card, takes its backdrop from the ability's bmType
 * and a small card image, and tints the glow with the colour the caller passes in.
 */
using MeldaRa;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace GalnoVex
{
    public class ExecutiveCardStaffToken : MonoBehaviour
    {
        public ClientCard ClientCard { get; private set; }
        [SerializeField] private Image BackdropImage;
        [SerializeField] private Image AvatarImage;
        public Image GlowImage;

        public void Setup(ClientCard clientCard, Color glowColor)
        {
            ClientCard = clientCard;
            BackdropImage.sprite = DynamicUI.Instance.GetStaffCardBackFromBmType(clientCard.GetAbility().bmType);
            AvatarImage.sprite = CatalogImages.GetCardImage(clientCard.GetAbility().CardImage, ImageVariant.Small50);
            GlowImage.color = glowColor;
        }
    }
}
