using System;

namespace MilaLia.Core.Extensions
{
    public static class StringExt
    {
        public static string FormatWith(this string format, params object[] args)
        {
            return string.Format(format, args);
        }

        public static bool NullOrEmpty(this string text)
        {
            return string.IsNullOrEmpty(text);
        }

        /// <summary>
        /// True when the text parses as a date in the current culture.
        /// </summary>
        public static bool IsDate(this string text)
        {
            DateTime date;
            return DateTime.TryParse(text, out date);
        }
    }
}
