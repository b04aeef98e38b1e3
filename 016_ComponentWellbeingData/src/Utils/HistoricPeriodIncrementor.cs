using System;
using Component.Wellbeing.Contracts.Models;

namespace Component.Wellbeing.Data.Utils
{
    /// <summary>
    /// Walks through the periods of a history series in local time, oldest first; the last one holds the end of today.
    /// Now lies in the last one, except for Day, where it lies in whichever part of today it is.
    /// Day: today's morning (0-12 h), afternoon (12-18 h) and evening (18-24 h); Week: the last 7 days;
    /// Month: the last 4 weeks (the last one ends tonight); Year: the last 12 calendar months.
    /// </summary>
    public class HistoricPeriodIncrementor
    {
        private static readonly int[] DayPartStartHours = { 0, 12, 18, 24 };

        private readonly HistoricPeriod _historicPeriod;
        private readonly DateTime _today;
        private int _index;

        public HistoricPeriodIncrementor(HistoricPeriod historicPeriod)
        {
            _historicPeriod = historicPeriod;
            _today = DateTime.Today;
        }

        public DateTime PeriodStart => StartOf(_index);

        public DateTime PeriodEnd => StartOf(_index + 1);

        public int GetPeriodsCount()
        {
            switch (_historicPeriod)
            {
                case HistoricPeriod.Day:
                    return 3;
                case HistoricPeriod.Week:
                    return 7;
                case HistoricPeriod.Month:
                    return 4;
                case HistoricPeriod.Year:
                    return 12;
                default:
                    throw new ArgumentOutOfRangeException(nameof(_historicPeriod), _historicPeriod, null);
            }
        }

        public void MoveNext()
        {
            _index++;
        }

        private DateTime StartOf(int index)
        {
            var count = GetPeriodsCount();
            switch (_historicPeriod)
            {
                case HistoricPeriod.Day:
                    return _today.AddHours(DayPartStartHours[Math.Min(index, count)]);
                case HistoricPeriod.Week:
                    return _today.AddDays(index - count + 1);
                case HistoricPeriod.Month:
                    return _today.AddDays(1 + 7 * (index - count));
                case HistoricPeriod.Year:
                    return new DateTime(_today.Year, _today.Month, 1).AddMonths(index - count + 1);
                default:
                    throw new ArgumentOutOfRangeException(nameof(_historicPeriod), _historicPeriod, null);
            }
        }
    }
}
