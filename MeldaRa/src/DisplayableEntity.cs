/*
 * Keeps an entity's display state in public fields, most paired with a getter returning the field
 * unchanged.
 */
using System.Collections.Generic;

namespace MeldaRa
{
	public class DisplayableEntity
	{
		public int Id;
		public string Name;
		public int Level;
		public float Health;
		public float BaseHealth;
		public int Mana;
		public Point2D Position;
		public List<Point2D> Path;
		public int BoardId;
		public Point2D LocalPosition;

		public int GetId ()
		{
			return Id;
		}

		public string GetName ()
		{
			return Name;
		}

		public int GetLevel ()
		{
			return Level;
		}

		public float GetHealth ()
		{
			return Health;
		}

		public float GetBaseHealth ()
		{
			return BaseHealth;
		}

		public int GetMana ()
		{
			return Mana;
		}

		public Point2D GetPosition ()
		{
			return Position;
		}

		/// <summary>
		/// Hands back the list itself, not a copy, so caller edits change this path; null until
		/// Path is assigned.
		/// </summary>
		public List<Point2D> GetPath ()
		{
			return Path;
		}

		public Point2D GetLocalPosition ()
		{
			return LocalPosition;
		}
	}
}
