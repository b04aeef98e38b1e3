using System;
using System.Threading.Tasks;
using Component.Contracts;
using Component.Contracts.Models;
using Component.Wellbeing.Contracts.Models;
using Component.Wellbeing.Contracts.Services;
using Component.Wellbeing.Data.Utils;

namespace Component.Wellbeing.Data.Services
{
    /// <summary>
    /// Computes the wellbeing figures from the stored packages, or takes random figures while the
    /// wellbeing debug menu's mock switch is on, and hands them to every listener.
    /// </summary>
    public class WellbeingDataService : IWellbeingDataService
    {
        /// <summary>
        /// The mock switch of the wellbeing debug menu (the same setting as Component.Wellbeing.NormeVan.ConfigurationKeys.UseMockWellbeingData).
        /// </summary>
        public static readonly ConfigurationKey<bool> UseMockWellbeingData = new ConfigurationKey<bool>("WellbeingData", "UseWellbeingMockData", false);

        private readonly IActivityCalculator _activityCalculator;
        private readonly IFitbitPackageRepository _fitbitPackageRepository;
        private readonly IConfigurationService _configurationService;
        private EventHandler<NewDataReceivedEventArgs> _newDataReceived;

        public WellbeingDataService(IActivityCalculator activityCalculator, IFitbitPackageRepository fitbitPackageRepository, IConfigurationService configurationService)
        {
            _activityCalculator = activityCalculator;
            _fitbitPackageRepository = fitbitPackageRepository;
            _configurationService = configurationService;
        }

        /// <summary>
        /// While anyone listens, new packages in the repository refresh the data. The repository calls
        /// a new subscriber at once, so the first listener gets the figures already stored.
        /// </summary>
        public event EventHandler<NewDataReceivedEventArgs> NewDataReceived
        {
            add
            {
                var wasListenedTo = _newDataReceived != null;
                _newDataReceived += value;
                if (!wasListenedTo)
                {
                    _fitbitPackageRepository.NewFitbitPackageReceived += OnNewFitbitPackageReceived;
                }
            }
            remove
            {
                _newDataReceived -= value;
                if (_newDataReceived == null)
                {
                    _fitbitPackageRepository.NewFitbitPackageReceived -= OnNewFitbitPackageReceived;
                }
            }
        }

        public async Task RefreshData()
        {
            var useMockData = await _configurationService.GetConfiguration(UseMockWellbeingData);
            var wellbeingData = useMockData
                ? WellbeingMockData.GenerateRandomData()
                : await _activityCalculator.CalculateWellbeingData();

            _newDataReceived?.Invoke(this, new NewDataReceivedEventArgs(wellbeingData));
        }

        private async void OnNewFitbitPackageReceived(object sender, EventArgs e)
        {
            await RefreshData();
        }
    }
}
