/*
 * Wraps NodaTime for the game's time handling. ClockProvider is a replaceable static source of
 * "now" that tests can swap out, and DefaultClockProvider reads the system clock. FunTime captures
 * one instant in a time zone that defaults to New York, either from a given local date and time,
 * from Unix ticks, or from ClockProvider.Current. Its day and week helpers turn that instant's
 * local date into start-of-day instants in the same zone.
 */
using System;
using NodaTime;
using NodaTime.Text;

namespace MeldaRa
{
    /// <summary>
    /// A replacement for NodaTime's <see cref="SystemClock"/> to use when testing.
    /// </summary>
    public abstract class ClockProvider
    {
        /// <summary>
        /// Returns the current instant on the best available clock, according to the
        /// caller's thread of execution.
        /// </summary>
        /// <value>The current instant on the best available clock, according to the current thread.</value>
        public abstract Instant Now { get; }

        /// <summary>
        /// Returns the current epoch time in seconds according to UTC
        /// </summary>
        /// <value>The current epoch time in seconds according to UTC</value>
        public abstract long EpochTime { get; }

        /// <summary>
        /// Shared process-wide: replacing it changes "now" for every FunTime built afterwards.
        /// </summary>
        static ClockProvider current = new DefaultClockProvider();
        /// <summary>
        /// The clock provider currently in use.
        /// </summary>
        public static ClockProvider Current
        {
            get
            {
                return current;
            }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("value");
                current = value;
            }
        }

        /// <summary>
        /// Reset the current clock provider to using the default clock
        /// </summary>
        public static void ResetToDefault()
        {
            current = new DefaultClockProvider();
        }
    }

    public class DefaultClockProvider : ClockProvider
    {
        public override Instant Now
        {
            get
            {
                return SystemClock.Instance.GetCurrentInstant();
            }
        }

        public override long EpochTime
        {
            get
            {
                // Integer division truncates, so 15,000,000 Unix ticks give 1 second.
                return this.Now.ToUnixTimeTicks() / NodaConstants.TicksPerSecond;
            }
        }
    }

    public class FunTime
    {
        public DateTimeZone CurrentTimeZone { get; private set; }
        public ZonedDateTime CurrentDateTime { get; private set; }
        public Instant Now { get; private set; }
        /// <summary>
        /// Used whenever a constructor is given a null zone.
        /// </summary>
        static DateTimeZone DefaultTimeZone = NodaTime.DateTimeZoneProviders.Tzdb["America/New_York"];

        public FunTime(int year, int month, int day, int hour = 0, int minute = 0, int second = 0, DateTimeZone dateTimeZone = null)
        {
            SetTimeZone(dateTimeZone);

            var ld = new LocalDateTime(year, month, day, hour, minute, second);
            // Leniently maps local times that a DST transition skips or repeats, so the
            // constructor does not throw on them.
            CurrentDateTime = CurrentTimeZone.AtLeniently(ld);
            Now = CurrentDateTime.ToInstant();
        }
        public FunTime(DateTimeZone dateTimeZone = null)
        {
            SetTimeZone(dateTimeZone);
            // Reads through ClockProvider.Current rather than the system clock, so a test clock
            // set beforehand controls this value.
            Now = ClockProvider.Current.Now;
            CurrentDateTime = Now.InZone(CurrentTimeZone);
        }

        public FunTime(long ticks, DateTimeZone dateTimeZone = null)
        {
            SetTimeZone(dateTimeZone);
            Now = Instant.FromUnixTimeTicks(ticks);
            CurrentDateTime = Now.InZone(CurrentTimeZone);
        }

        public LocalDateTime GetLocalDateTime()
        {
            return CurrentDateTime.LocalDateTime;
        }

        public Instant GetStartOfDay()
        {
            var startOfDayLocalDate = CurrentDateTime.Date;
            var startOfDayZonedDateTime = CurrentTimeZone.AtStartOfDay(startOfDayLocalDate);
            return startOfDayZonedDateTime.ToInstant();
        }

        public Instant GetEndOfDay()
        {
            var endOfDayLocalDate = CurrentDateTime.Date;
            // Returns midnight of the following day, an exclusive end bound; AtStartOfDay also
            // covers zones where a day starts later than midnight.
            var endOfDayZonedDateTime = CurrentTimeZone.AtStartOfDay(endOfDayLocalDate.PlusDays(1));
            return endOfDayZonedDateTime.ToInstant();
        }

        public Instant GetFirstDayOfWeek()
        {
            var localDateTime = CurrentDateTime.LocalDateTime;

            // Weeks start on Monday: on a Monday the current day is used, otherwise the previous
            // Monday.
            if (localDateTime.DayOfWeek == IsoDayOfWeek.Monday)
            {
                return CurrentTimeZone.AtStartOfDay(localDateTime.Date).ToInstant();
            }

            return CurrentTimeZone.AtStartOfDay(localDateTime.Previous(IsoDayOfWeek.Monday).Date).ToInstant();
        }

        public Instant GetLastDayOfWeek()
        {
            var localDateTime = CurrentDateTime.LocalDateTime;

            // Returns the start of the week's Sunday, not its end; on a Sunday that is the current
            // day.
            if (localDateTime.DayOfWeek == IsoDayOfWeek.Sunday)
            {
                return CurrentTimeZone.AtStartOfDay(localDateTime.Date).ToInstant();
            }

            return CurrentTimeZone.AtStartOfDay(localDateTime.Next(IsoDayOfWeek.Sunday).Date).ToInstant();
        }

        public ZonedDateTime ToZonedDateTime(Instant instant)
        {
            return instant.InZone(CurrentTimeZone);
        }

        void SetTimeZone(DateTimeZone dateTimeZone = null)
        {
            if (dateTimeZone == null)
            {
                CurrentTimeZone = DefaultTimeZone;
            }
            else
            {
                CurrentTimeZone = dateTimeZone;
            }
        }
    }


}
