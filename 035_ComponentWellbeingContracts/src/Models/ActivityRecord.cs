using System;

namespace Component.Wellbeing.Contracts.Models
{
    /// <summary>
    /// One figure for one period: a duration, a step count or a social level.
    /// </summary>
    public class ActivityRecord
    {
        public DateTime PeriodStart { get; set; }

        public DateTime PeriodEnd { get; set; }

        public TimeSpan Duration { get; set; }

        public uint StepCount { get; set; }

        public int Level { get; set; }

        public QualityIndicator Quality { get; set; }
    }
}
