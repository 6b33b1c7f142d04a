/*
 * Parses a string into a DateTime with one exact format and the invariant culture. The nullable
 * version returns null for blank or unparseable input. ToDateAndTime turns that null into
 * DateTime.MinValue, so a failure there cannot be told apart from a real MinValue.
 */
using System;
using System.Globalization;

namespace galnevex.Services.Extensions
{
    public static class StringToDateAndTime
    {
        /// <summary>
        /// The default format separates hours and minutes with '-' instead of ':', so a time
        /// written with a colon fails and the result is MinValue.
        /// </summary>
        public static DateTime ToDateAndTime(string valor, string formato = "yyyy-MM-ddTHH-mm")
        {
            var convertedToDateTime = ToDateAndTimeNullable(valor, formato);

            if (!convertedToDateTime.HasValue)
                return DateTime.MinValue;

            return convertedToDateTime.Value;
        }

        public static DateTime? ToDateAndTimeNullable(string valor, string formato = "yyyy-MM-ddTHH-mm")
        {
            // Works on a null string too.
            if (string.IsNullOrWhiteSpace(valor))
                return null;

            if (DateTime.TryParseExact(valor, formato, CultureInfo.InvariantCulture, DateTimeStyles.None, out var returnValue))
                return returnValue;

            return null;
        }
    }
}
