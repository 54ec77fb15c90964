/*
 * Test time provider that returns the current UTC time shifted by a fixed amount in seconds,
 * minutes or hours. It is meant to be installed through TimeProvider.Current.
 */
using System;

namespace MeldaRa
{
	public class MockTimeProvider : TimeProvider
	{
		public enum Interval {
			Seconds,
			Minutes,
			Hours
		}

		private int Advance;
        private Interval interval;

		/// <summary>
		/// The amount is counted in the chosen interval; for example, (90, Interval.Minutes)
		/// reports a time 90 minutes ahead, and a negative amount moves it back.
		/// </summary>
		public MockTimeProvider(int advanceHours, Interval interval = Interval.Hours )
		{
			Advance = advanceHours;
            this.interval = interval;
		}

        public override DateTimeOffset UtcNow
        {
            get
            {
                switch (interval)
                {
                    case (Interval.Hours):
                        return DateTimeOffset.UtcNow.AddHours(Advance);
                    case (Interval.Minutes):
                        return DateTimeOffset.UtcNow.AddMinutes(Advance);
                    case (Interval.Seconds):
                        return DateTimeOffset.UtcNow.AddSeconds(Advance);
                }
                // Reached only for an interval value outside the three named cases, which returns
                // unshifted time.
                return DateTimeOffset.UtcNow;
            }
        }
	}
}
