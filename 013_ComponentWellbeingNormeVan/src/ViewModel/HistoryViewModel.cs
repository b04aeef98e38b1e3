/*
 * Backs the history screen for one wellbeing category and redraws its chart for a selected period.
 * Initialize resolves a category-specific content view model from the service provider and
 * initializes it. Update stores the latest data and, on the UI thread, asks that content view
 * model to rebuild its content for the current period. The content view model hands the chart back
 * through a callback that sets ActivityChartView. The period command stores the new period,
 * records a tracking event whose field name depends on the category that Initialize stored, and
 * replays Update with the stored data.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Component.Command;
using Component.Contracts;
using Component.Contracts.Models;
using Microcharts;
using Component.Wellbeing.NormeVan.Helper;
using Component.Wellbeing.NormeVan.ViewModel.HearingActivity;
using Component.Wellbeing.NormeVan.ViewModel.PhysicalActivity;
using Component.Wellbeing.NormeVan.ViewModel.SocialActivity;
using Component.Wellbeing.NormeVan.ViewModel.StepCounter;
using Component.Wellbeing.Contracts.Models;

namespace Component.Wellbeing.NormeVan.ViewModel
{
    public partial class HistoryViewModel : ViewModelBase
    {
        private readonly IDataTrackingService _dataTrackingService;
        private Chart _activityChart;
        private NormeVanCategory _currentNormeVanCategory;
        private HistoricPeriod _currentHistorySelection;
        private WellbeingData _wellBeingHistoricData;
        
        public WellbeingData WellbeingHistoricData
        {
            get => _wellBeingHistoricData;
            set => SetValue(ref _wellBeingHistoricData, value);
        }

        public Chart ActivityChartView
        {
            get => _activityChart;
            set => SetValue(ref _activityChart, value);
        }

        public HistoricPeriod CurrentHistorySelection 
        { 
            get => _currentHistorySelection; 
            set => SetValue(ref _currentHistorySelection, value); 
        }

        public ICommand HandlePeriodChange { get; private set; }

        public HistoryContentViewModel HistoryContentViewModel
        {
            get => _historyContentViewModel;
            set => SetValue(ref _historyContentViewModel, value);
        }

        public HistoryViewModel(IUiThreadService uiThreadService, 
            IDataTrackingService dataTrackingService, 
            HistoricPeriod initialHistoricSelection = HistoricPeriod.Day)
            : base(uiThreadService)
        {
            _dataTrackingService = dataTrackingService;
            // Writes the backing field rather than the property, so SetValue is not involved while
            // the object is still being constructed.
            _currentHistorySelection = initialHistoricSelection;
            InitializeCommands();
        }
        
        public virtual async Task Initialize(NormeVanCategory normeVanCategory)
        {
            _currentNormeVanCategory = normeVanCategory;

            Type historyContentViewModelType;

            // Each of the four known categories maps to its own content view model type, and any
            // other value throws before anything is resolved.
            switch (normeVanCategory)
            {
                case NormeVanCategory.PhysicalActivity:
                    historyContentViewModelType = typeof(PhysicalActivityHistoryContentViewModel);
                    break;
                case NormeVanCategory.SocialActivity:
                    historyContentViewModelType = typeof(SocialActivityHistoryContentViewModel);
                    break;
                case NormeVanCategory.HearingActivity:
                    historyContentViewModelType = typeof(HearingActivityHistoryContentViewModel);
                    break;
                case NormeVanCategory.StepCounter:
                    historyContentViewModelType = typeof(StepCounterHistoryContentViewModel);
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(normeVanCategory), normeVanCategory, null);
            }
            // The type is resolved at runtime from the global service provider, so each type
            // chosen above has to be registered there and derive from HistoryContentViewModel for
            // this cast to hold.
            HistoryContentViewModel = (HistoryContentViewModel)Startup.ServiceProvider.GetService(historyContentViewModelType);
            await HistoryContentViewModel.Initialize(normeVanCategory);
        }
        
        public void Update(WellbeingData wellbeingData)
        {
            // The data is kept before dispatching so that a later period change can redraw from it
            // without waiting for new data.
            WellbeingHistoricData = wellbeingData;
            UiThreadService.ExecuteOnUiThread(() =>
            {
                // If Initialize has not run yet, the content view model is null and only the
                // stored data changes. SetActivityChart is the callback through which the content
                // view model publishes its chart.
                HistoryContentViewModel?.Update(WellbeingHistoricData, SetActivityChart, CurrentHistorySelection);
            });
        }

        private void SetActivityChart(Chart chart)
        {
            ActivityChartView = chart;
        }

        private void InitializeCommands()
        {
            // The command parameter is cast to HistoricPeriod, so the view has to bind an actual
            // HistoricPeriod value; anything else throws InvalidCastException.
            HandlePeriodChange = new Command.Command((historicPeriod) =>
            {
                CurrentHistorySelection = (HistoricPeriod)historicPeriod;
                var trackingEvent = new DataTrackingEvent("WellbeingNormeVan");
                trackingEvent.Add(GetDataTrackingName(), CurrentHistorySelection);
                _dataTrackingService.TrackEvent(trackingEvent);
                // Replays the last stored data so the chart is rebuilt for the newly selected
                // period straight away.
                Update(WellbeingHistoricData);
            });
        }

        /// <summary>
        /// Maps the current category to the tracking field name; for example, StepCounter yields
        /// "StepCounterHistoricPeriodChange", which is logged with the chosen period as its value.
        /// </summary>
        private string GetDataTrackingName()
        {
            switch (_currentNormeVanCategory)
            {
                case NormeVanCategory.PhysicalActivity:
                    return "PhysicalActivityHistoricPeriodChange";
                case NormeVanCategory.SocialActivity:
                    return "SocialActivityHistoricPeriodChange";
                case NormeVanCategory.HearingActivity:
                    return "HearingActivityHistoricPeriodChange";
                case NormeVanCategory.StepCounter:
                    return "StepCounterHistoricPeriodChange";
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
