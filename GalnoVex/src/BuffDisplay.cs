/*
 * Shows one buff as an icon: Setup stores the given ClientBuff and sets the image sprite to
 * DynamicUI's picture for its BuffType.
 */
using UnityEngine;
using UnityEngine.UI;

using MeldaRa.ClientModels;
using MeldaRa;

namespace GalnoVex
{
	public class BuffDisplay : MonoBehaviour
	{
		[SerializeField] private Image image;
		public ClientBuff clientBuff { get; private set; }

		public void Setup(ClientBuff clientBuff)
		{
			this.clientBuff = clientBuff;
			this.image.sprite = DynamicUI.Instance.GetBuffTypeImage(clientBuff.BuffType);
		}
	}
}
