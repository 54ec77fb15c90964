/*
 * Shows one buff as a tappable icon. Setup stores the type and value and picks the sprite; Poison
 * gets DebuffSprite and every other type gets BuffSprite. ShowInfo opens an OK popup on the
 * foreground canvas, which Awake finds by tag, so ShowInfo needs Awake to have run first.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

using MeldaRa;
using MeldaRa.ClientModels;

namespace GalnoVex
{
	public class BuffItem : MonoBehaviour
	{
		[SerializeField] private Sprite AttackSprite;
		[SerializeField] private Sprite AttackIncreasePercentSprite;
		[SerializeField] private Sprite ChainBonusSprite;
		[SerializeField] private Sprite CriticalSprite;
		[SerializeField] private Sprite DamageIncreasePercentSprite;
		[SerializeField] private Sprite NextSwapIsMinSprite;
		[SerializeField] private Sprite PoisonSprite;
		[SerializeField] private Sprite ProtectSprite;
		[SerializeField] private Sprite StrikeSprite;

		[SerializeField] private Sprite DefaultBuffSprite;
		[SerializeField] private Sprite DebuffSprite;
		[SerializeField] private Sprite BuffSprite;

		private Transform uiForegroundCanvas;
		private BuffType thisType;
		private float totalValue;

		public void Setup(BuffType buffType, float buffValue)
		{
			thisType = buffType;
			totalValue = buffValue;

			this.GetComponent<Image>().sprite = GetBuffSprite();
		}

		Sprite GetBuffSprite()
		{
			switch(thisType)
			{
				case BuffType.Val:
					return BuffSprite;
				case BuffType.Poison:
					return DebuffSprite;
				default:
					return BuffSprite;
			}
		}

		/// <summary>
		/// Shows a popup with the buff type and its value.
		/// </summary>
		public void ShowInfo()
		{
			// The type name is the popup title, and the value is added only when it is non-zero:
			// Poison with 3 gives "Poison: 3", and with 0 it gives just "Poison".
			string popupMessage = string.Format("{0}{1}", thisType.ToString(),
				(totalValue == 0 ? string.Empty : ": " + totalValue));

			PopupManager.Instance.CreatePopup(thisType.ToString(), popupMessage, null, false,
				uiForegroundCanvas, null, "OK", true);
		}

		private void Awake()
		{
			uiForegroundCanvas = GameObject.FindGameObjectWithTag(Tags.UIForegroundCanvas).transform;
		}
	}
}
