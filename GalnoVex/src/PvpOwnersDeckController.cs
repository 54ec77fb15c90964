/*
 * In two-player PvP, when the main player enters the Playing state, shows the panel only if
 * HasDoubleIdentity holds and sets a caption naming whose deck is used. The subscription is tied
 * to enable and disable.
 */
using System;
using MeldaRa;
using MeldaRa.ClientModels;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
	public class PvpOwnersDeckController : MonoBehaviour
	{
		[SerializeField]
		private GameObject Panel;

		[SerializeField]
		private Text DeckText;

		private void OnEnable()
		{
			ClientContext.Default().ServerGameEvents.onPlayerStateChange += OnPlayerStateChange;
		}

		private void OnDisable()
		{
			ClientContext.Default().ServerGameEvents.onPlayerStateChange -= OnPlayerStateChange;
		}

		private void OnPlayerStateChange(int playerId, PlayerGameState playerGameState, string shortId)
		{
			if (ClientContext.Default().ClientGame.GameType == GameType.Pvp2 && playerGameState == PlayerGameState.Playing && ClientContext.Default().ClientGame.IsMainPlayer(playerId))
			{
				ClientPlayer playerById = ClientContext.Default().ClientGame.GetPlayerById(playerId);
				bool hasDoubleIdentity = ClientContext.Default().ClientGame.HasDoubleIdentity(playerId);
				Panel.SetActive(hasDoubleIdentity);
				// The text is set even when the panel stays hidden; a nickname "ana" gives "YOU
				// ARE USING ANA'S DECK".
				DeckText.text = string.Format("{0}{1}{2}{3}", "YOU ARE USING ", playerById.Nickname.ToUpper(), "'S DECK", "");
			}
		}
	}
}
