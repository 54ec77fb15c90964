/*
 * Test clock that reports the real system time shifted by a fixed NodaTime duration.
 */
namespace MeldaRa
{
	using NodaTime;

	public class MockClockProvider : ClockProvider
	{
		private Duration AdvanceDuration;

		public MockClockProvider( Duration advanceDuration )
		{
			AdvanceDuration = advanceDuration;
		}

		public override Instant Now
		{
			get
			{
				return SystemClock.Instance.GetCurrentInstant().Plus (AdvanceDuration);
			}
		}

		public override long EpochTime 
		{
			get 
			{
				// Integer division truncates, so EpochTime is whole seconds of the shifted time.
				return Now.ToUnixTimeTicks() / NodaConstants.TicksPerSecond;
			}
		}
	}
}
