/*
 * Tells whether the current UTC time falls in a PvP play window and resolves the Eastern time
 * zone.
 */
using System;

namespace MeldaRa
{
    public class PvpGameSchedule
    {
        public static bool IsInPvpWindow()
        {
        	var currentDateTime = DateTimeOffset.UtcNow;

            // Open during UTC hour 19 and from 01:00 through 01:30 UTC, with minute 30 included.
            if(currentDateTime.Hour == 19 || (currentDateTime.Hour == 1 && currentDateTime.Minute >= 0 && currentDateTime.Minute <= 30)) {
            	return true;
            }

            return false;
        }

        public static TimeZoneInfo GetTimeZone()
        {
            try
            {
                // Tries the Windows zone id first and falls back to the IANA id on systems that
                // only know IANA names.
                return TimeZoneInfo.FindSystemTimeZoneById("Eastern Standard Time");
            }
            catch (TimeZoneNotFoundException)
            {
                return TimeZoneInfo.FindSystemTimeZoneById("America/New_York");
            }
        }
    }
}
