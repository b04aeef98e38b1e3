/*
 * Turns a list of Fitbit packages into per-period activity figures. Durations count the packages
 * that lie inside a period and match the activity's mobility classes, one minute per package. Step
 * figures take the difference of the cumulative step counter across the period.
 * CreateActualActivity fills one record for a fixed window from ActualPeriodDates.
 * CreateHistoricActivity walks a HistoricPeriodIncrementor over consecutive windows and yields one
 * record per window for each activity except Interaction.
 */
using Component.Contracts.Models;
using Component.Wellbeing.Contracts.Models;
using Component.Wellbeing.Data.Utils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Component.Wellbeing.Data.Services
{
    public static class ActivityTrackingCalculator
    {
        /// <summary>
        /// The result is produced lazily: nothing is filtered until the caller enumerates it, and
        /// enumerating twice repeats all the counting. Activities come in the enum's declared
        /// order, and each activity's full run of periods is produced before the next activity
        /// starts.
        /// </summary>
        public static IEnumerable<HistoricActivity> CreateHistoricActivity(HistoricPeriod period, IList<FitbitPackage> fitbitPackages)
        {
            //get all activities but the interaction
            foreach (var activity in Enum.GetValues(typeof(Activity)).OfType<Activity>())
            {
                if (activity == Activity.Interaction)
                {
                    continue;
                }
                // A new incrementor per activity makes every activity start from the same first
                // window, so all activities get an identical list of period windows.
                var timeForHistoricPeriod = new HistoricPeriodIncrementor(period);
                for (var i = 0; i < timeForHistoricPeriod.GetPeriodsCount(); i++)
                {
                    var activityRecord = new ActivityRecord
                    {
                        PeriodStart = timeForHistoricPeriod.PeriodStart,
                        PeriodEnd = timeForHistoricPeriod.PeriodEnd
                    };
                    if (activity == Activity.Steps)
                    {
                        activityRecord.StepCount = GetStepCountForPeriod(activityRecord.PeriodStart, activityRecord.PeriodEnd, fitbitPackages);
                    }
                    else
                    {
                        activityRecord.Duration = GetDurationForPeriod(activity, timeForHistoricPeriod.PeriodStart, timeForHistoricPeriod.PeriodEnd, fitbitPackages);
                    }

                    var historicActivity = new HistoricActivity
                    {
                        HistoricPeriod = period,
                        Activity = activity,
                        ActivityRecord = activityRecord
                    };

                    yield return historicActivity;
                    // The incrementor moves only after the yield, so the record just returned
                    // keeps the window it was built with; the next pass reads the moved window.
                    timeForHistoricPeriod.MoveNext();
                }
            }
        }

        /// <summary>
        /// Any activity other than Steps gets a duration. Interaction passed here matches no
        /// mobility class, so its duration is zero.
        /// </summary>
        public static ActualActivity CreateActualActivity(ActualPeriod actualPeriod, Activity activity, IList<FitbitPackage> fitbitPackages)
        {
            var activityRecord = new ActivityRecord
            {
                PeriodStart = ActualPeriodDates.Start(actualPeriod),
                PeriodEnd = ActualPeriodDates.End(actualPeriod)
            };
            if (activity == Activity.Steps)
            {
                activityRecord.StepCount = GetStepCountForPeriod(activityRecord.PeriodStart, activityRecord.PeriodEnd, fitbitPackages);
            }
            else
            {
                activityRecord.Duration = GetDurationForPeriod(activity, activityRecord.PeriodStart, activityRecord.PeriodEnd, fitbitPackages);
            }

            return new ActualActivity
            {
                ActualPeriod = actualPeriod,
                Activity = activity,
                ActivityRecord = activityRecord
            };
        }

        private static TimeSpan GetDurationForPeriod(Activity activity, DateTime periodStart, DateTime periodEnd, IList<FitbitPackage> fitbitPackages)
        {
            // A package counts only if it lies fully inside the window: its earliest estimate is
            // strictly after the start and its latest is at or before the end. A package starting
            // exactly at the start is left out. With 90 matching packages the result is 90
            // minutes.
            var filteredFitbitPackages = fitbitPackages
                .Where(p => p.EstimatedTimestampMin > periodStart && p.EstimatedTimestampMax <= periodEnd)
                .Where(p => IsMobilityClassInActivity(p.MobilityClass, activity));
            return TimeSpan.FromMinutes(filteredFitbitPackages.Count());
        }

        private static uint GetStepCountForPeriod(DateTime periodStart, DateTime periodEnd, IList<FitbitPackage> fitbitPackages)
        {
            // Sorting by the earliest estimate, then by the latest, makes First and Last the
            // packages at the two ends of the window.
            var filteredFitbitPackages = fitbitPackages
                .Where(p => p.EstimatedTimestampMin > periodStart && p.EstimatedTimestampMax <= periodEnd)
                .Where(p => p.StepCounter.HasValue)
                .OrderBy(p => p.EstimatedTimestampMin)
                .ThenBy(p => p.EstimatedTimestampMax)
                .ToList();
            // The step counter is cumulative, so the figure is last minus first: with counters
            // 1,200 and 4,700 it is 3,500. A single package or none gives zero.
            return filteredFitbitPackages.Count > 1
                ? Convert.ToUInt32(filteredFitbitPackages.Last().StepCounter - filteredFitbitPackages.First().StepCounter)
                : 0;
        }

        /// <summary>
        /// Resting matches class 4 only, Activity classes 5 and 6, and Intensity every class. Any
        /// other activity, such as Steps or Interaction, matches none.
        /// </summary>
        private static bool IsMobilityClassInActivity(uint mobilityClass, Activity activity) => activity switch
        {
            Activity.Resting => mobilityClass == 4,
            Activity.Activity => mobilityClass == 5 || mobilityClass == 6,
            Activity.Intensity => true,
            _ => false,
        };
    }
}
