using System.Collections.Generic;
using Component.Wellbeing.Contracts.Models;
using Component.Wellbeing.Data.Utils;

namespace Component.Wellbeing.Data.Services
{
    public static class SocialActivityTodayCalculator
    {
        public static ActualActivity CalculateTodayActivity(IList<FitbitPackage> fitbitPackages, SocialScoresCalculator socialScoresCalculator)
        {
            var activityRecord = new ActivityRecord
            {
                PeriodStart = ActualPeriodDates.Start(ActualPeriod.Today),
                PeriodEnd = ActualPeriodDates.End(ActualPeriod.Today)
            };
            activityRecord.Level = socialScoresCalculator.CalculateLevel(fitbitPackages, activityRecord.PeriodStart, activityRecord.PeriodEnd);

            return new ActualActivity
            {
                ActualPeriod = ActualPeriod.Today,
                Activity = Activity.Interaction,
                ActivityRecord = activityRecord
            };
        }
    }
}
