/*
 * Builds a WellbeingData filled with random figures in the same shape as computed data. Actual
 * activities cover Today and Yesterday with every Activity, except that Interaction appears only
 * for Today. Historic activities come as runs of consecutive windows per span, laid out by
 * HistoricPeriodIncrementor. Each record draws a random quality, and its duration, level and step
 * count depend on the activity and on that quality.
 */
using Component.Wellbeing.Contracts.Models;
using Component.Wellbeing.Data.Extensions;
using NodaTime;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Component.Wellbeing.Data.Utils
{
    public static class WellbeingMockData
    {
        public static WellbeingData GenerateRandomData()
        {
            var actualActivities = new List<ActualActivity>();
            actualActivities.AddRange(CreateRandomActualActivities(ActualPeriod.Today));
            actualActivities.AddRange(CreateRandomActualActivities(ActualPeriod.Yesterday));

            var historicActivities = new List<HistoricActivity>();
            // The counts give how many consecutive periods each historic span gets per activity,
            // e.g. three entries for Day and twelve for Year.
            historicActivities.AddRange(CreateRandomHistoricActivities(HistoricPeriod.Day, 3));
            historicActivities.AddRange(CreateRandomHistoricActivities(HistoricPeriod.Week, 7));
            historicActivities.AddRange(CreateRandomHistoricActivities(HistoricPeriod.Month, 4));
            historicActivities.AddRange(CreateRandomHistoricActivities(HistoricPeriod.Year, 12));

            return new WellbeingData(actualActivities, historicActivities);
        }

        /// <summary>
        /// Each Activity value gets one record, and its window is set from the period.
        /// </summary>
        private static IEnumerable<ActualActivity> CreateRandomActualActivities(ActualPeriod period)
        {
            var activityItems = Enum.GetValues(typeof(Activity)).OfType<Activity>()
                            .Select(activity => new ActualActivity
                            {
                                Activity = activity,
                                ActualPeriod = period,
                                ActivityRecord = AddStartAndEndDate(CreateActivityRecord(activity), period)
                            }).ToList();

            // Interaction is dropped for Yesterday only, so Today keeps all activities.
            activityItems.RemoveAll(a => a.ActualPeriod == ActualPeriod.Yesterday && a.Activity == Activity.Interaction);


            return activityItems;
        }

        private static ActivityRecord AddStartAndEndDate(ActivityRecord activityRecord, ActualPeriod period)
        {
            // NodaTime gives the local date at midnight. Today spans that midnight to the next
            // one, and Yesterday spans the day before it. Any other period leaves the window
            // unset.
            var now = LocalDateTime.FromDateTime(DateTime.Now).Date.AtMidnight();
            if (period == ActualPeriod.Today)
            {
                activityRecord.PeriodStart = now.ToDateTime();
                activityRecord.PeriodEnd = now.PlusDays(1).ToDateTime();
            }

            if (period == ActualPeriod.Yesterday)
            {
                activityRecord.PeriodStart = now.PlusDays(-1).ToDateTime();
                activityRecord.PeriodEnd = now.ToDateTime();
            }

            return activityRecord;
        }

        /// <summary>
        /// Interaction is included here. Every activity gets count records starting from the same
        /// first window, because each activity gets its own incrementor. The sequence is lazy and
        /// draws new random values each time it is enumerated.
        /// </summary>
        private static IEnumerable<HistoricActivity> CreateRandomHistoricActivities(HistoricPeriod period, int count)
        {
            foreach (var activity in Enum.GetValues(typeof(Activity)).OfType<Activity>())
            {
                var historicPeriod = new HistoricPeriodIncrementor(period);
                for (var i = 0; i < count; i++)
                {
                    var activityRecord = CreateActivityRecord(activity, period);
                    activityRecord.PeriodStart = historicPeriod.PeriodStart;
                    activityRecord.PeriodEnd = historicPeriod.PeriodEnd;

                    var historicActivity = new HistoricActivity
                    {
                        HistoricPeriod = period,
                        Activity = activity,
                        ActivityRecord = activityRecord
                    };

                    yield return historicActivity;
                    historicPeriod.MoveNext();
                }
            }
        }

        /// <summary>
        /// Duration is zero when the drawn quality is the enum's default value or the activity is
        /// Interaction. Otherwise it is random for the span, and a null span uses the hour range of
        /// Day. Level is 0 to 4 for Interaction, since the upper bound of Next is exclusive, and
        /// StepCount is 0 to 349,999 for Steps; both are 0 otherwise.
        /// </summary>
        public static ActivityRecord CreateActivityRecord(Activity activity, HistoricPeriod? period = null)
        {
            var quality = GetRandomEnumValue<QualityIndicator>();

            var activityRecord = new ActivityRecord
            {
                Duration = quality == default(QualityIndicator) || activity == Activity.Interaction
                    ? TimeSpan.Zero
                    : GetRandomTimeSpanForPeriod(period),
                Quality = quality,
                Level = activity == Activity.Interaction ? new Random().Next(0, 5) : 0,
                StepCount = (uint)(activity == Activity.Steps ? new Random().Next(0, 350_000) : 0)
            };

            return activityRecord;
        }

        /// <summary>
        /// A whole number below the bound is scaled by a fraction in [0, 1). Day therefore stays
        /// below 7 hours, Week below 23 hours, Month below 6 days and Year below 29 days. Drawing
        /// 10 and 0.5 for Week gives 5 hours.
        /// </summary>
        private static TimeSpan GetRandomTimeSpanForPeriod(HistoricPeriod? period = null)
        {
            var random = new Random();
            switch (period)
            {
                case HistoricPeriod.Day:
                    return TimeSpan.FromHours(random.Next(8) * random.NextDouble());
                case HistoricPeriod.Week:
                    return TimeSpan.FromHours(random.Next(24) * random.NextDouble());
                case HistoricPeriod.Month:
                    return TimeSpan.FromDays(random.Next(7) * random.NextDouble());
                case HistoricPeriod.Year:
                    return TimeSpan.FromDays(random.Next(30) * random.NextDouble());
                default:
                    return TimeSpan.FromHours(random.Next(8) * random.NextDouble());
            }
        }

        /// <summary>
        /// Ordering by fresh Guids shuffles the values, and the first is taken; an enum without
        /// values gives its default.
        /// </summary>
        private static T GetRandomEnumValue<T>() => Enum.GetValues(typeof(T)).OfType<T>().OrderBy(e => Guid.NewGuid()).FirstOrDefault();
    }
}
