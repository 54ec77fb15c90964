/*
 * Fills one portrait slot with a sprite and a nickname, which is shortened by
 * TruncateToDefaultLength and uppercased.
 */
using MeldaRa;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
	public class BillboardPlayerDisplay : MonoBehaviour
	{
		[SerializeField]
		private Image AvatarImage;

		[SerializeField]
		private Text NicknameText;

		public void Setup(Sprite avatarSprite, string nickname)
		{
			AvatarImage.sprite = avatarSprite;
			NicknameText.text = nickname.TruncateToDefaultLength().ToUpper();
		}
	}
}
