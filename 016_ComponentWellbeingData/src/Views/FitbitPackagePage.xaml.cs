using System;
using System.Collections.Generic;
using System.Linq;
using Component.Wellbeing.Data.Services;
using Xamarin.Forms;

namespace Component.Wellbeing.Data.Views
{
    /// <summary>
    /// Lists the stored activity packages, newest first (wellbeing debug menu).
    /// </summary>
    public partial class FitbitPackagePage : ContentPage
    {
        private readonly IFitbitPackageRepository _fitbitPackageRepository;

        public FitbitPackagePage(IFitbitPackageRepository fitbitPackageRepository)
        {
            _fitbitPackageRepository = fitbitPackageRepository;
            InitializeComponent();
        }

        public IList<PackageLine> Packages { get; private set; } = new List<PackageLine>();

        public int Count => Packages.Count;

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            var packages = await _fitbitPackageRepository.GetAll(TimeZoneInfo.Local);
            Packages = packages.OrderByDescending(p => p.EstimatedTimestampMin).Select(p => new PackageLine
            {
                Title = $"{p.EstimatedTimestampMin:g} #{p.PackageNumber}/{p.Order}",
                Detail = $"Mobility {p.MobilityClass}, steps {p.StepCounter?.ToString() ?? "-"}, own voice {p.OwnVoiceSeconds}s"
            }).ToList();
            BindingContext = null;
            BindingContext = this;
        }

        public class PackageLine
        {
            public string Title { get; set; }

            public string Detail { get; set; }
        }
    }
}
