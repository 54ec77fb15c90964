using System;
using System.Linq;
using MeldaRa;

namespace GalnoVex
{
    /// <summary>
    /// The guild war's daily windows, GuildWarSeasonActiveMinutes long from
    /// GuildWarSeasonActiveHour1 and GuildWarSeasonActiveHour2 (UTC), and its weekly season,
    /// which ends when Monday begins (UTC).
    /// </summary>
    public static class GuildWarTime
    {
        private static readonly TimeSpan WindowLength = TimeSpan.FromMinutes(ClientDefaults.GuildWarSeasonActiveMinutes);

        public static bool IsGuildWarWindowOpen()
        {
            DateTime now = TimeProvider.Current.UtcNow.UtcDateTime;
            return WindowStarts(now.Date).Any(start => start <= now && now < start + WindowLength);
        }

        /// <summary>
        /// While a window is open, the time left in it; otherwise the time until the next opens.
        /// </summary>
        public static TimeSpan GuildWarWindowTimer()
        {
            DateTime now = TimeProvider.Current.UtcNow.UtcDateTime;
            foreach (DateTime start in WindowStarts(now.Date).Concat(WindowStarts(now.Date.AddDays(1))))
            {
                if (now < start)
                {
                    return start - now;
                }

                if (now < start + WindowLength)
                {
                    return start + WindowLength - now;
                }
            }

            return TimeSpan.Zero;
        }

        public static TimeSpan SeasonRewardsTimeLeft()
        {
            DateTime now = TimeProvider.Current.UtcNow.UtcDateTime;
            return now.Date.NextDayOfWeek(DayOfWeek.Monday) - now;
        }

        private static DateTime[] WindowStarts(DateTime day)
        {
            return new[]
            {
                day.AddHours(ClientDefaults.GuildWarSeasonActiveHour1),
                day.AddHours(ClientDefaults.GuildWarSeasonActiveHour2)
            };
        }
    }
}
