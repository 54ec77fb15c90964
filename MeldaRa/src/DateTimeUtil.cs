using System;
using System.Globalization;

namespace MeldaRa
{
    public static class DateTimeUtil
    {
        /// <summary>
        /// Parses a stored time such as "2018-05-01T12:00:00Z"; a time without an offset is taken
        /// as UTC. Throws on text that is not a date.
        /// </summary>
        public static DateTimeOffset ParseTime(string time)
        {
            return DateTimeOffset.Parse(time, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal);
        }

        public static long ToUnixTimeSeconds(DateTimeOffset time)
        {
            return time.ToUnixTimeSeconds();
        }

        public static DateTimeOffset FromUnixTimeMilliseconds(long milliseconds)
        {
            return DateTimeOffset.FromUnixTimeMilliseconds(milliseconds);
        }
    }
}
