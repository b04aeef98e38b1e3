using System;
using Component.Wellbeing.Contracts.Models;

namespace Component.Wellbeing.Data.Utils
{
    /// <summary>
    /// The bounds of the actual periods in local time: today and yesterday, each midnight to midnight.
    /// </summary>
    public static class ActualPeriodDates
    {
        public static DateTime Start(ActualPeriod actualPeriod) => actualPeriod == ActualPeriod.Today ? DateTime.Today : DateTime.Today.AddDays(-1);

        public static DateTime End(ActualPeriod actualPeriod) => Start(actualPeriod).AddDays(1);
    }
}
