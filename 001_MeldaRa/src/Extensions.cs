using System;
using System.Globalization;
using UnityEngine;

namespace MeldaRa
{
    /// <summary>
    /// Helpers called on strings and enums across the library and the client.
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// Parses a member name, e.g. "Chef".ToEnum&lt;CardImage&gt;(); throws when no member has that
        /// name.
        /// </summary>
        public static T ToEnum<T>(this string value, bool ignoreCase = false) where T : struct
        {
            return (T)Enum.Parse(typeof(T), value, ignoreCase);
        }

        /// <summary>
        /// Time left from now until a stored time (see DateTimeUtil.ParseTime); negative once it
        /// has passed.
        /// </summary>
        public static TimeSpan TimeSpanUntil(this string time)
        {
            return DateTimeUtil.ParseTime(time) - TimeProvider.Current.UtcNow;
        }

        /// <summary>
        /// Cuts the text to Defaults.MaxNameLength characters; while that is not set (0) the text
        /// stays whole.
        /// </summary>
        public static string TruncateToDefaultLength(this string text)
        {
            int length = Defaults.MaxNameLength;
            if (text == null || length <= 0 || text.Length <= length)
                return text;
            return text.Substring(0, length);
        }

        /// <summary>
        /// "RRGGBB" or "RRGGBBAA", with or without a leading '#'; alpha is 1 when left out.
        /// </summary>
        public static Color HexToColor(this string hex)
        {
            hex = hex.TrimStart('#');
            byte r = byte.Parse(hex.Substring(0, 2), NumberStyles.HexNumber);
            byte g = byte.Parse(hex.Substring(2, 2), NumberStyles.HexNumber);
            byte b = byte.Parse(hex.Substring(4, 2), NumberStyles.HexNumber);
            byte a = hex.Length >= 8 ? byte.Parse(hex.Substring(6, 2), NumberStyles.HexNumber) : (byte)255;
            return new Color(r / 255f, g / 255f, b / 255f, a / 255f);
        }

        /// <summary>
        /// True when every bit of flag is set in value, e.g. Monday | Friday holds Friday.
        /// </summary>
        public static bool IsFlagSet(this QuestDayOfWeek value, QuestDayOfWeek flag)
        {
            return (value & flag) == flag;
        }
    }
}
