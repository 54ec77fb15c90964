/*
 * Swappable global source of the current UTC time. Tests assign Current and later call
 * ResetToDefault.
 */
namespace MeldaRa
{
	using System;

	public abstract class TimeProvider
	{
		private static TimeProvider current = new DefaultTimeProvider();

		public static TimeProvider Current
		{
			get { return current; }

			set 
			{
				// Null is rejected, so Current always returns a usable provider.
				if (value == null)
				{
					throw new ArgumentNullException("value");
				}

				current = value;
			}
		}	   

		public static void ResetToDefault()
		{
			// Installs a new default provider backed by DateTimeOffset.UtcNow.
			current = new DefaultTimeProvider();
		}

		public abstract DateTimeOffset UtcNow
		{
			get;
		}
	}

	public class DefaultTimeProvider : TimeProvider
	{
		public override DateTimeOffset UtcNow
		{
			get
			{
				return DateTimeOffset.UtcNow;
			}
		}
	}
}
