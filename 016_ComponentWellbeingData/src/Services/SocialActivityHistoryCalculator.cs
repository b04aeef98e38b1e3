using System;
using System.Collections.Generic;
using System.Linq;
using Component.Wellbeing.Contracts.Models;
using Component.Wellbeing.Data.Utils;

namespace Component.Wellbeing.Data.Services
{
    public static class SocialActivityHistoryCalculator
    {
        /// <summary>
        /// The interaction series of every historic period, each period with its social level.
        /// </summary>
        public static IEnumerable<HistoricActivity> CalculateHistoricActivities(IList<FitbitPackage> fitbitPackages, SocialScoresCalculator socialScoresCalculator)
        {
            foreach (var period in Enum.GetValues(typeof(HistoricPeriod)).OfType<HistoricPeriod>())
            {
                var timeForHistoricPeriod = new HistoricPeriodIncrementor(period);
                for (var i = 0; i < timeForHistoricPeriod.GetPeriodsCount(); i++)
                {
                    yield return new HistoricActivity
                    {
                        HistoricPeriod = period,
                        Activity = Activity.Interaction,
                        ActivityRecord = new ActivityRecord
                        {
                            PeriodStart = timeForHistoricPeriod.PeriodStart,
                            PeriodEnd = timeForHistoricPeriod.PeriodEnd,
                            Level = socialScoresCalculator.CalculateLevel(fitbitPackages, timeForHistoricPeriod.PeriodStart, timeForHistoricPeriod.PeriodEnd)
                        }
                    };
                    timeForHistoricPeriod.MoveNext();
                }
            }
        }
    }
}
