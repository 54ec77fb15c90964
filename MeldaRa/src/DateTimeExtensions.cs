using System;

namespace MeldaRa {
    public static class DateTimeExtensions
    {
        /// <summary>
        /// Get the next occurence of the provided day of week relative to the given date. Note: If dayOfWeek and from have same day of week, a value of 7 days later will be returned.
        /// </summary>
        public static DateTime NextDayOfWeek(this DateTime from, DayOfWeek dayOfWeek)
        {
            // DayOfWeek runs Sunday 0 through Saturday 6.
            int start = (int)from.DayOfWeek;
            int target = (int)dayOfWeek;
            // Same day or earlier moves to next week, so the result is always 1 to 7 days ahead;
            // Monday to Monday gives 7.
            if (target <= start)
                target += 7;
            return from.AddDays(target - start);
        }
    }
}
