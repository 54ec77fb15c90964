using System;

namespace GalnoVex
{
	public static class EnumExtensions
	{
		/// <summary>
		/// The member declared after value, wrapping from the last member to the first.
		/// </summary>
		public static T Next<T>(this T value) where T : struct, Enum
		{
			var values = (T[])Enum.GetValues(typeof(T));
			int index = Array.IndexOf(values, value);
			return values[(index + 1) % values.Length];
		}
	}
}
