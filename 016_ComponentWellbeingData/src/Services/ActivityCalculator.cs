using Component.Contracts;
using Component.Contracts.Models;
using Component.Wellbeing.Contracts.Models;
using Component.Wellbeing.Data.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Component.Wellbeing.Data.Services
{
    public class ActivityCalculator : IActivityCalculator
    {
        private readonly IFitbitPackageRepository _fitbitPackageRepository;

        public ActivityCalculator(IFitbitPackageRepository fitbitPackageRepository)
        {
            _fitbitPackageRepository = fitbitPackageRepository;
        }

        /// <summary>
        /// The packages are read once and shared by both calculations, so actual and historic
        /// figures come from the same snapshot.
        /// </summary>
        public async Task<WellbeingData> CalculateWellbeingData()
        {
            var fitbitPackages = await GetFitbitPackages();
            return new WellbeingData(CalculateActualActivities(fitbitPackages), CalculateHistoricActivities(fitbitPackages));
        }

        internal async Task<IEnumerable<ActualActivity>> ActualActivities()
        {
            var fitbitPackages = await GetFitbitPackages();
            return CalculateActualActivities(fitbitPackages);
        }

        internal async Task<IEnumerable<HistoricActivity>> HistoricActivities()
        {
            var fitbitPackages = await GetFitbitPackages();
            return CalculateHistoricActivities(fitbitPackages);
        }

        /// <summary>
        /// Results come in a fixed order: four activities for today, the same four for yesterday,
        /// then today's interaction.
        /// </summary>
        private static IEnumerable<ActualActivity> CalculateActualActivities(IList<FitbitPackage> fitbitPackages) => new List<ActualActivity>
        {
            // Step 1: Calculate actual activities for Resting, Activity, Intensity, Steps of ActualPeriod.Today
            ActivityTrackingCalculator.CreateActualActivity(ActualPeriod.Today, Activity.Resting, fitbitPackages),
            ActivityTrackingCalculator.CreateActualActivity(ActualPeriod.Today, Activity.Activity, fitbitPackages),
            ActivityTrackingCalculator.CreateActualActivity(ActualPeriod.Today, Activity.Intensity, fitbitPackages),
            ActivityTrackingCalculator.CreateActualActivity(ActualPeriod.Today, Activity.Steps, fitbitPackages),

            // Step 2: Calculate actual activities for Resting, Activity, Intensity, Steps of ActualPeriod.Yesterday
            ActivityTrackingCalculator.CreateActualActivity(ActualPeriod.Yesterday, Activity.Resting, fitbitPackages),
            ActivityTrackingCalculator.CreateActualActivity(ActualPeriod.Yesterday, Activity.Activity, fitbitPackages),
            ActivityTrackingCalculator.CreateActualActivity(ActualPeriod.Yesterday, Activity.Intensity, fitbitPackages),
            ActivityTrackingCalculator.CreateActualActivity(ActualPeriod.Yesterday, Activity.Steps, fitbitPackages),

            // Step 3: Calculate actual activities for Interaction of ActualPeriod.Today
            SocialActivityTodayCalculator.CalculateTodayActivity(fitbitPackages, new SocialScoresCalculator()),
        };

        /// <summary>
        /// Step and duration activities come from ActivityTrackingCalculator for each period;
        /// interaction for all periods is added last by its own calculator.
        /// </summary>
        private static IEnumerable<HistoricActivity> CalculateHistoricActivities(IList<FitbitPackage> fitbitPackages)
        {
            var result = new List<HistoricActivity>();

            // Step 1: Calculate historic activities for Intensity, Activity, Resting, Steps of HistoricPeriod.Day
            result.AddRange(ActivityTrackingCalculator.CreateHistoricActivity(HistoricPeriod.Day, fitbitPackages));

            // Step 2: Calculate historic activities for Intensity, Activity, Resting, Steps of HistoricPeriod.Month
            result.AddRange(ActivityTrackingCalculator.CreateHistoricActivity(HistoricPeriod.Month, fitbitPackages));

            // Step 3: Calculate historic activities for Intensity, Activity, Resting, Steps of HistoricPeriod.Week
            result.AddRange(ActivityTrackingCalculator.CreateHistoricActivity(HistoricPeriod.Week, fitbitPackages));

            // Step 4: Calculate historic activities for Intensity, Activity, Resting, Steps of HistoricPeriod.Year
            result.AddRange(ActivityTrackingCalculator.CreateHistoricActivity(HistoricPeriod.Year, fitbitPackages));

            // Step 5: Calculate historic activities for Interaction of all HistoricPeriod
            result.AddRange(SocialActivityHistoryCalculator.CalculateHistoricActivities(fitbitPackages, new SocialScoresCalculator()));

            return result;
        }

        /// <summary>
        /// Times are converted to the local time zone, which the period bounds used in the
        /// calculations must match. Without a start time, every stored package is read.
        /// </summary>
        private async Task<List<FitbitPackage>> GetFitbitPackages() => (await _fitbitPackageRepository.GetAll(TimeZoneInfo.Local)).ToList();
    }
}
