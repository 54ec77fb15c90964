/*
 * Picks card-image sprites by building a field name from enum names and an optional size, then
 * reading that public field by reflection from one of several serialized holder objects. Each
 * holder is a plain serializable group of sprites set in the Unity inspector. The picker component
 * owns one of each holder, plus fallback sprites. For the background, gem and type-background
 * lookups, the fallback is returned when no holder field matches the built name. The buff, star
 * and overlay lookups have no fallback.
 */
using System;
using System.Reflection;
using UnityEngine;
using MeldaRa;

namespace GalnoVex
{
	/// <summary>
	/// Field names in every holder are part of the lookup contract: the picker finds them by
	/// string, so renaming a field (for example BlueSmall) silently stops that combination
	/// resolving.
	/// </summary>
	[System.Serializable]
	internal class BackgroundSpriteHolder
	{
		public Sprite ExecSmall;

		public Sprite ExecLarge;

		public Sprite GreenSmall;

		public Sprite GreenLarge;

		public Sprite BlueSmall;

		public Sprite BlueLarge;

		public Sprite DarkSmall;

		public Sprite DarkLarge;

		public Sprite RedSmall;

		public Sprite RedLarge;

		public Sprite LightSmall;

		public Sprite LightLarge;
	}

	[System.Serializable]
	internal class GemSpriteHolder
	{
		public Sprite BlueSmall;

		public Sprite BlueLarge;

		public Sprite GreenSmall;

		public Sprite GreenLarge;

		public Sprite RedSmall;

		public Sprite RedLarge;

		public Sprite DarkSmall;

		public Sprite DarkLarge;

		public Sprite LightSmall;

		public Sprite LightLarge;
	}

	[System.Serializable]
	internal class TypeBGSpriteHolder
	{
		public Sprite BlueSmall;

		public Sprite BlueLarge;

		public Sprite GreenSmall;

		public Sprite GreenLarge;

		public Sprite RedSmall;

		public Sprite RedLarge;

		public Sprite DarkSmall;

		public Sprite DarkLarge;

		public Sprite LightSmall;

		public Sprite LightLarge;
	}

	[System.Serializable]
	internal class BuffSpriteHolder
	{
		public Sprite DamageSmall;

		public Sprite DamageLarge;

		public Sprite DebuffSmall;

		public Sprite DebuffLarge;

		public Sprite BuffSmall;

		public Sprite BuffLarge;

		public Sprite HealingSmall;

		public Sprite HealingLarge;
	}

	[System.Serializable]
	internal class StarSpriteHolder
	{
		public Sprite StarSmall;

		public Sprite StarLarge;
	}

	[System.Serializable]
	internal class ExecOverlaySpriteHolder
	{
		public Sprite ExecSmall;

		public Sprite ExecLarge;
	}

	public class CardImageSpritePicker : MonoBehaviour
	{
		[SerializeField]
		private BackgroundSpriteHolder BackgroundSprites;
		[SerializeField]
		private GemSpriteHolder GemSprites;
		[SerializeField]
		private TypeBGSpriteHolder TypeBGSprites;
		[SerializeField]
		private BuffSpriteHolder BuffSprites;
		[SerializeField]
		private StarSpriteHolder StarSprites;
		[SerializeField]
		private ExecOverlaySpriteHolder ExecOverlaySprites;

		[SerializeField]
		[Space]
		[Header("This is to handle the default sprites, as is it currently possible to view cards with no BmType, for example")]
		private Sprite DefaultBGSprite;

		[SerializeField]
		private Sprite DefaultGemSprite;

		[SerializeField]
		private Sprite DefaultTypeBGSprite;

		/// <summary>
		/// Builds "Exec" plus the size name when isExec is set, otherwise the BmType name plus the
		/// size name; for example Blue with Small gives "BlueSmall". Exec takes priority, so bmType
		/// is ignored for exec cards.
		/// </summary>
		public Sprite GetBackgroundSprite(BmType bmType, CardImagesSize size, bool isExec)
		{
			string fieldName = string.Empty;
			fieldName = (isExec ? "Exec" : bmType.ToString());
			fieldName += size.ToString();
			// GetField returns null when no public instance field has this name, which happens for
			// any BmType or size name the holder does not declare.
			FieldInfo field = typeof(BackgroundSpriteHolder).GetField(fieldName, BindingFlags.Instance | BindingFlags.Public);
			Sprite sprite;
			try
			{
				// A null FieldInfo makes this call throw, and the catch turns that into
				// DefaultBGSprite. A field that exists but has no sprite assigned returns null,
				// not the default.
				sprite = field.GetValue(BackgroundSprites) as Sprite;
			}
			catch
			{
				sprite = DefaultBGSprite;
			}
			return sprite;
		}

		public Sprite GetGemSprite(BmType bmType, CardImagesSize size)
		{
			string fieldName = string.Empty;
			fieldName = "" + bmType + size;
			FieldInfo field = typeof(GemSpriteHolder).GetField(fieldName, BindingFlags.Instance | BindingFlags.Public);
			Sprite sprite;
			try
			{
				// Same fallback rule as the background lookup: only a missing field, not an empty
				// one, yields DefaultGemSprite.
				sprite = field.GetValue(GemSprites) as Sprite;
			}
			catch
			{
				sprite = DefaultGemSprite;
			}
			return sprite;
		}

		public Sprite GetTypeBGSprite(BmType bmType, CardImagesSize size)
		{
			string fieldName = string.Empty;
			fieldName = "" + bmType + size;
			FieldInfo field = typeof(TypeBGSpriteHolder).GetField(fieldName, BindingFlags.Instance | BindingFlags.Public);
			Sprite sprite;
			try
			{
				sprite = field.GetValue(TypeBGSprites) as Sprite;
			}
			catch
			{
				sprite = DefaultTypeBGSprite;
			}
			return sprite;
		}

		public Sprite GetBuffSprite(CardSubType buffType, CardImagesSize size)
		{
			string fieldName = string.Empty;
			fieldName = "" + buffType + size;
			FieldInfo field = typeof(BuffSpriteHolder).GetField(fieldName, BindingFlags.Instance | BindingFlags.Public);
			// With no try/catch here, a CardSubType/size pair that has no matching field in
			// BuffSpriteHolder lets the exception reach the caller.
			return field.GetValue(BuffSprites) as Sprite;
		}

		public Sprite GetStarSprite(CardImagesSize size)
		{
			string fieldName = string.Empty;
			fieldName = "Star" + size;
			// The only varying part is the size name, so StarSpriteHolder needs a "Star" field for
			// every size the caller passes.
			FieldInfo field = typeof(StarSpriteHolder).GetField(fieldName.ToString(), BindingFlags.Instance | BindingFlags.Public);
			return field.GetValue(StarSprites) as Sprite;
		}

		public Sprite GetExecOverlaySprite(CardImagesSize size)
		{
			string fieldName = string.Empty;
			fieldName = "Exec" + size;
			FieldInfo field = typeof(ExecOverlaySpriteHolder).GetField(fieldName.ToString(), BindingFlags.Instance | BindingFlags.Public);
			return field.GetValue(ExecOverlaySprites) as Sprite;
		}
	}
}
