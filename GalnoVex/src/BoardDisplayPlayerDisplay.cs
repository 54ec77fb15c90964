/*
 * Fills a player badge with an avatar and a nickname. When the player has a non-empty
 * ConnectedPlayerPortraitId, both come from the connected player; otherwise the player's own
 * portrait and nickname are used.
 */
using System;
using MeldaRa;
using MeldaRa.ClientModels;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
    public class BoardDisplayPlayerDisplay : MonoBehaviour
    {
        public ClientPlayer ClientPlayer { get; private set; }

        [SerializeField]
        private Image AvatarImage;
        [SerializeField]
        private Text NicknameText;

        public void Setup(ClientPlayer player)
        {
            ClientPlayer = player;

            AvatarImage.sprite = CatalogImages.GetCardImage(!String.IsNullOrEmpty(player.ConnectedPlayerPortraitId)
                ? player.ConnectedPlayerPortrait()
                : player.Portrait(), ImageVariant.Tile);
            NicknameText.text =
                $"{(!String.IsNullOrEmpty(player.ConnectedPlayerPortraitId) ? player.ConnectedPlayerNickname : player.Nickname)}";
        }
    }
}
