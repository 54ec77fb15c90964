using System;
using MeldaRa;
using UnityEngine;

namespace GalnoVex
{
	/// <summary>
	/// A sprite for one tile colour.
	/// </summary>
	[Serializable]
	public class BmTypeSpriteContainer
	{
		public BmType bmType;
		public Sprite sprite;
	}
}
