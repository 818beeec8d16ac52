using System;
using System.Collections.Generic;
using System.Globalization;

namespace MilaLia.Core.Extensions
{
    public static class Dates
    {
        /// <summary>
        /// Inclusive at both ends.
        /// </summary>
        public static bool IsBetween(this DateTime date, DateTime min, DateTime max)
        {
            return date >= min && date <= max;
        }

        public static string To_ddmmyyyy_ZeroPadded(this DateTime date)
        {
            return date.ToString("dd-MM-yyyy", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The dates of the Monday-to-Sunday week that holds the date (a Sunday belongs to the
        /// week of the Monday before it). Without Sunday the list ends on Saturday.
        /// </summary>
        public static List<DateTime> GetWeekDates(DateTime date, bool includeSunday = true)
        {
            var monday = date.Date.AddDays(-(((int)date.DayOfWeek + 6) % 7));
            var week = new List<DateTime>();
            for (int i = 0; i < (includeSunday ? 7 : 6); i++)
                week.Add(monday.AddDays(i));
            return week;
        }
    }
}
