namespace Component.Wellbeing.Contracts.Models
{
    public class ActualActivity
    {
        public ActualPeriod ActualPeriod { get; set; }

        public Activity Activity { get; set; }

        public ActivityRecord ActivityRecord { get; set; }
    }
}
