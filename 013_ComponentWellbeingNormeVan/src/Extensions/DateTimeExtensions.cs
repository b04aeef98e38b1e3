/*
 * Formats a date as day and month without the year, using the order and separator of the current
 * culture.
 */
using System;
using System.Globalization;

namespace Component.Wellbeing.NormeVan.Extensions
{
    public static class DateTimeExtensions
    {
        public static string ToShortDateWithoutYear(this DateTime dateTime)
        {
            var dateTimeFormatInfo = CultureInfo.CurrentCulture.DateTimeFormat;

            // A short date pattern that starts with M or m counts as month-first.
            var isMonthFirstDate = dateTimeFormatInfo.ShortDatePattern.TrimStart()
                .StartsWith("m", StringComparison.InvariantCultureIgnoreCase);

            string dateWithoutYear;
            if (isMonthFirstDate)
            {
                dateWithoutYear = dateTime.Month + dateTimeFormatInfo.DateSeparator + dateTime.Day;
            }
            else
            {
                dateWithoutYear = dateTime.Day + dateTimeFormatInfo.DateSeparator + dateTime.Month;
            }

            // Dot-separated cultures get a trailing dot, so 5 March becomes 5.3. with no zero
            // padding.
            if (dateTimeFormatInfo.DateSeparator == ".")
            {
                dateWithoutYear += ".";
            }

            return dateWithoutYear;
        }
    }
}
