using System.Collections.Generic;
using System.Linq;

namespace Component.Wellbeing.Contracts.Models
{
    /// <summary>
    /// The wellbeing figures of one calculation: the actual activities (today, yesterday) and the
    /// historic series, looked up by period and activity.
    /// </summary>
    public class WellbeingData
    {
        private readonly List<ActualActivity> _actualActivities;
        private readonly List<HistoricActivity> _historicActivities;

        public WellbeingData(IEnumerable<ActualActivity> actualActivities, IEnumerable<HistoricActivity> historicActivities)
        {
            _actualActivities = actualActivities?.ToList() ?? new List<ActualActivity>();
            _historicActivities = historicActivities?.ToList() ?? new List<HistoricActivity>();
        }

        /// <summary>
        /// The record of the given day and activity; an empty record (all zero) when none was computed,
        /// as with the empty data the views start with.
        /// </summary>
        public ActivityRecord ForActualPeriod(ActualPeriod actualPeriod, Activity activity)
        {
            return _actualActivities.FirstOrDefault(a => a.ActualPeriod == actualPeriod && a.Activity == activity)?.ActivityRecord ?? new ActivityRecord();
        }

        /// <summary>
        /// The records of the given series and activity in the order they were computed (oldest first);
        /// empty when none was computed.
        /// </summary>
        public ICollection<ActivityRecord> ForHistoricPeriod(HistoricPeriod historicPeriod, Activity activity)
        {
            return _historicActivities
                .Where(h => h.HistoricPeriod == historicPeriod && h.Activity == activity)
                .Select(h => h.ActivityRecord)
                .ToList();
        }
    }
}
