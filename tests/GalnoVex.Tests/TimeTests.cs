/*
 * Checks FunTime's New York day and week bounds against fixed UTC instants, and that TimePeriod
 * reads the time through the static ClockProvider.
 */
using System;
using MeldaRa;
using MeldaRa.Ecs;
using NodaTime;
using NodaTime.Text;
using Xunit;

namespace GalnoVex.Tests
{
    /// <summary>
    /// FunTime's days and weeks (New York by default) and the clock provider it reads.
    /// </summary>
    [Collection("StaticState")]
    public class TimeTests : IDisposable
    {
        /// <summary>
        /// Restores the static clock after each test, so a mock set in one test never reaches the
        /// next.
        /// </summary>
        public void Dispose()
        {
            ClockProvider.ResetToDefault();
        }

        static Instant Utc(string text)
        {
            return InstantPattern.General.Parse(text).Value;
        }

        [Fact]
        public void DayEndsAtTheNextLocalMidnightAcrossSpringForward()
        {
            // 11 March 2018 is the spring-forward day: its midnight is 05:00Z at UTC-5 but the
            // next midnight is 04:00Z at UTC-4, so the day lasts 23 hours.
            var day = new FunTime(2018, 3, 11, 12);

            Assert.Equal(Utc("2018-03-11T05:00:00Z"), day.GetStartOfDay());
            Assert.Equal(Utc("2018-03-12T04:00:00Z"), day.GetEndOfDay());
        }

        [Theory]
        [InlineData(5)]
        [InlineData(11)]
        public void WeekRunsFromMondayToTheStartOfSunday(int dayOfMarch)
        {
            // 5 March 2018 is a Monday and 11 March the Sunday of that week, so both days give the
            // same bounds.
            var time = new FunTime(2018, 3, dayOfMarch, 12);

            Assert.Equal(Utc("2018-03-05T05:00:00Z"), time.GetFirstDayOfWeek());
            Assert.Equal(Utc("2018-03-11T05:00:00Z"), time.GetLastDayOfWeek());
        }

        [Fact]
        public void TicksCountFromTheUnixEpochInTheGivenZone()
        {
            // 03:00Z is 22:00 on 10 March in New York, so the zone decides which day the ticks
            // fall on.
            var ticks = Utc("2018-03-11T03:00:00Z").ToUnixTimeTicks();

            Assert.Equal(Utc("2018-03-11T00:00:00Z"), new FunTime(ticks, DateTimeZone.Utc).GetStartOfDay());
            Assert.Equal(Utc("2018-03-10T05:00:00Z"), new FunTime(ticks).GetStartOfDay());
        }

        [Fact]
        public void TimePeriodIsOpenOnlyWhileTheClockIsInsideIt()
        {
            var now = SystemClock.Instance.GetCurrentInstant();
            var period = new TimePeriod
            {
                Start = now.Plus(Duration.FromDays(1)).ToUnixTimeTicks(),
                End = now.Plus(Duration.FromDays(3)).ToUnixTimeTicks(),
            };

            Assert.False(period.IsNowWithinTimePeriod());
            // The mocked clock two days on falls between Start and End; four days on is past End.
            ClockProvider.Current = new MockClockProvider(Duration.FromDays(2));
            Assert.True(period.IsNowWithinTimePeriod());
            ClockProvider.Current = new MockClockProvider(Duration.FromDays(4));
            Assert.False(period.IsNowWithinTimePeriod());
        }
    }
}
