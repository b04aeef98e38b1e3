using System.Threading.Tasks;
using Component.Contracts;
using Component.Wellbeing.Contracts.Models;
using Component.Wellbeing.NormeVan.Helper;
using Microcharts;
using Color = System.Drawing.Color;

namespace Component.Wellbeing.NormeVan.ViewModel
{
    public abstract partial class HistoryContentViewModel
    {
        private NormeVanCategory _chartType;

        protected ILocalizationService _localizationService;
        protected IColorRepository ColorRepository { get; set; }
        protected double MobileDeviceDensity;
        protected HistoricPeriod CurrentHistorySelection;
        protected Color SecondaryTextColor;

        /// <summary>
        /// The category whose legend the history view shows.
        /// </summary>
        public NormeVanCategory ChartType
        {
            get => _chartType;
            set => SetValue(ref _chartType, value);
        }

        protected abstract Entry GenerateSingleEntry(ActivityRecord activityRecord, bool isHighlightedEntry, Activity activity);

        protected abstract void PrepareActivityChart(WellbeingData wellbeingData, HistoricPeriod historicPeriod);

        protected abstract Task<Chart> DrawActivityChart();
    }
}
