using System;
using MeldaRa;
using UnityEngine;

namespace GalnoVex
{
	/// <summary>
	/// The icons of one item type at each ItemDisplayImageType size.
	/// </summary>
	[Serializable]
	public class ItemDisplayImageConfig
	{
		public ItemType ItemType;
		public Sprite SmallSprite;
		public Sprite MediumSprite;
		public Sprite LargeSprite;
	}
}
