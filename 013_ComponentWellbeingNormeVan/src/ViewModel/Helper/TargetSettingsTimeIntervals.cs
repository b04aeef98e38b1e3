/*
 * Builds the option lists for target pickers: hearing-activity durations in 15-minute steps,
 * physical-activity durations in 10-minute steps, and step counts in thousands. Each list fills
 * itself in its constructor and is then used as a plain list of strings.
 */
using System;
using System.Collections.Generic;

namespace Component.Wellbeing.NormeVan.ViewModel.Helper
{
    public class HearingActivityTargetSettingsTimeIntervals : List<string>
    {
        public HearingActivityTargetSettingsTimeIntervals()
        {
            CreateIntervals();
        }

        private void CreateIntervals()
        {
            for (var i = 0; i < 24; i++)
            {
                // This yields 96 values, from 00:00 to 23:45.
                Add(new TimeSpan(i, 0, 0).ToString("hh\\:mm"));
                Add(new TimeSpan(i, 15, 0).ToString("hh\\:mm"));
                Add(new TimeSpan(i, 30, 0).ToString("hh\\:mm"));
                Add(new TimeSpan(i, 45, 0).ToString("hh\\:mm"));
            }
        }
    }

    public class PhysicalActivityTargetSettingsTimeIntervals : List<string>
    {
        public PhysicalActivityTargetSettingsTimeIntervals()
        {
            CreateIntervals();
        }

        private void CreateIntervals()
        {
            for (var i = 0; i < 24; i++)
            {
                // This yields 144 values, from 00:00 to 23:50.
                Add(new TimeSpan(i, 0, 0).ToString("hh\\:mm"));
                Add(new TimeSpan(i, 10, 0).ToString("hh\\:mm"));
                Add(new TimeSpan(i, 20, 0).ToString("hh\\:mm"));
                Add(new TimeSpan(i, 30, 0).ToString("hh\\:mm"));
                Add(new TimeSpan(i, 40, 0).ToString("hh\\:mm"));
                Add(new TimeSpan(i, 50, 0).ToString("hh\\:mm"));
            }
        }
    }

    public class StepCounterTargetSettingsCountIntervals : List<string>
    {
        public StepCounterTargetSettingsCountIntervals()
        {
            CreateIntervals();
        }

        private void CreateIntervals()
        {
            for (var i = 1_000; i <= 25_000; i += 1_000)
            {
                // This yields 25 values, from 1,000 to 25,000, grouped by the current UI culture,
                // so a dot-separator culture shows 1.000.
                Add(i.ToString("N0", System.Globalization.CultureInfo.CurrentUICulture));
            }
        }
    }
}
