using System;
using System.Collections.Generic;
using System.Linq;

namespace Component.Wellbeing.Data.Services
{
    /// <summary>
    /// Turns the own-voice time of a period into a social level from 0 (none) to 4 (very high), by the
    /// minutes of own voice per day.
    /// </summary>
    public class SocialScoresCalculator
    {
        // Minutes of own voice per day from which levels 1 (low), 2 (medium), 3 (high) and 4 (very high) start.
        private static readonly double[] LevelThresholdsInMinutesPerDay = { 1, 15, 45, 90 };

        public int CalculateLevel(IEnumerable<FitbitPackage> fitbitPackages, DateTime periodStart, DateTime periodEnd)
        {
            var ownVoiceMinutes = fitbitPackages
                .Where(p => p.EstimatedTimestampMin > periodStart && p.EstimatedTimestampMax <= periodEnd)
                .Sum(p => (double)p.OwnVoiceSeconds) / 60;
            var days = Math.Max(1, (periodEnd - periodStart).TotalDays);
            var minutesPerDay = ownVoiceMinutes / days;
            return LevelThresholdsInMinutesPerDay.Count(threshold => minutesPerDay >= threshold);
        }
    }
}
