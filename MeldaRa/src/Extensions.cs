using System;
using System.Globalization;
using System.Text.RegularExpressions;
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
        /// String.Contains with a comparison, which netstandard2.0's string lacks.
        /// </summary>
        public static bool Contains(this string text, string value, StringComparison comparison)
        {
            return text.IndexOf(value, comparison) >= 0;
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

        /// <summary>
        /// The number of stars, One to Five.
        /// </summary>
        public static int ToInt(this StarRating starRating)
        {
            switch (starRating)
            {
                case StarRating.One: return 1;
                case StarRating.Two: return 2;
                case StarRating.Three: return 3;
                case StarRating.Four: return 4;
                default: return 5;
            }
        }

        /// <summary>
        /// The member name in words, e.g. GuildSalary gives "Guild Salary" and IapGrowthPack1 "Iap
        /// Growth Pack 1".
        /// </summary>
        public static string ToPrettyName(this ItemType itemType)
        {
            return Regex.Replace(itemType.ToString(), "(?<=[a-z])(?=[A-Z0-9])|(?<=[0-9])(?=[A-Z])", " ");
        }

        /// <summary>
        /// Like GuildHqFurniture.Description: the pretty name followed by " Description".
        /// </summary>
        public static string GetDescription(this ItemType itemType)
        {
            return itemType.ToPrettyName() + " Description";
        }
    }
}
