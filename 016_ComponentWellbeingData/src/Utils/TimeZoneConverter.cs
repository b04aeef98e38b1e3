using System;
using System.Collections.Generic;
using System.Linq;
using Component.Wellbeing.Data.Services;

namespace Component.Wellbeing.Data.Utils
{
    /// <summary>
    /// Packages are stored in UTC and read back in the time zone the caller asks for.
    /// </summary>
    public static class TimeZoneConverter
    {
        public static DateTime ToUtc(DateTime dateTime, TimeZoneInfo timeZone)
        {
            if (dateTime.Kind == DateTimeKind.Utc)
            {
                return dateTime;
            }

            return TimeZoneInfo.ConvertTimeToUtc(DateTime.SpecifyKind(dateTime, DateTimeKind.Unspecified), timeZone);
        }

        /// <summary>
        /// A copy of the package with its times in UTC; times that are not UTC yet are taken as local times.
        /// </summary>
        public static FitbitPackage ToUtc(FitbitPackage fitbitPackage)
        {
            return WithTimes(fitbitPackage, t => ToUtc(t, TimeZoneInfo.Local));
        }

        /// <summary>
        /// Copies of the packages with their UTC times converted to the given time zone.
        /// </summary>
        public static IEnumerable<FitbitPackage> FromUtc(IEnumerable<FitbitPackage> fitbitPackages, TimeZoneInfo timeZone)
        {
            return fitbitPackages.Select(p => WithTimes(p, t => TimeZoneInfo.ConvertTimeFromUtc(DateTime.SpecifyKind(t, DateTimeKind.Utc), timeZone))).ToList();
        }

        private static FitbitPackage WithTimes(FitbitPackage p, Func<DateTime, DateTime> convert)
        {
            return new FitbitPackage
            {
                Id = p.Id,
                Guid = p.Guid,
                FetchTime = convert(p.FetchTime),
                PackageNumber = p.PackageNumber,
                OperationTimeCounter = p.OperationTimeCounter,
                Order = p.Order,
                EstimatedTimestampMin = convert(p.EstimatedTimestampMin),
                EstimatedTimestampMax = convert(p.EstimatedTimestampMax),
                MobilityClass = p.MobilityClass,
                StepCounter = p.StepCounter,
                OwnVoiceSeconds = p.OwnVoiceSeconds
            };
        }
    }
}
