namespace Component.Wellbeing.Contracts.Models
{
    public class HistoricActivity
    {
        public HistoricPeriod HistoricPeriod { get; set; }

        public Activity Activity { get; set; }

        public ActivityRecord ActivityRecord { get; set; }
    }
}
