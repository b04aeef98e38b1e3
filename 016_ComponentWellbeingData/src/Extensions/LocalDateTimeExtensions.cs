using System;
using NodaTime;

namespace Component.Wellbeing.Data.Extensions
{
    public static class LocalDateTimeExtensions
    {
        /// <summary>
        /// The same wall-clock time as a DateTime without time zone.
        /// </summary>
        public static DateTime ToDateTime(this LocalDateTime localDateTime) => localDateTime.ToDateTimeUnspecified();
    }
}
