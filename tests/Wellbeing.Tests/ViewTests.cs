using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Component.Contracts;
using Component.Wellbeing.Contracts.Models;
using Component.Wellbeing.Contracts.Services;
using Component.Wellbeing.NormeVan.Forms.Views;
using Microsoft.Extensions.DependencyInjection;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xunit;
using FormsStartup = Component.Wellbeing.NormeVan.Forms.Startup;

namespace Wellbeing.Tests
{
    /// <summary>
    /// The wellbeing routes give pages whose templates show the view models' figures.
    /// </summary>
    [Collection(nameof(Env))]
    public class ViewTests
    {
        private class Views : IViewRepository
        {
            public readonly Dictionary<string, Type> Routes = new Dictionary<string, Type>();
            public IServiceProvider Provider;
            public void Register<TView>(string path) => Routes[path] = typeof(TView);
            public Task<T> Retrieve<T>(string path) => Task.FromResult((T)Provider.GetRequiredService(Routes[path]));
        }

        private class Platform : IPlatformServices, ISystemResourcesProvider
        {
            public bool IsInvokeRequired => false;
            public OSAppTheme RequestedTheme => OSAppTheme.Light;
            public string RuntimePlatform => Xamarin.Forms.Device.Android;
            public void BeginInvokeOnMainThread(Action action) => action();
            public Ticker CreateTicker() => null;
            public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
            public string GetHash(string input) => input;
            public string GetMD5Hash(string input) => input;
            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => 14;
            public Color GetNamedColor(string name) => Color.Default;
            public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => Task.FromResult<Stream>(new MemoryStream());
            public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();
            public void OpenUriAction(Uri uri) { }
            public void StartTimer(TimeSpan interval, Func<bool> callback) { }
            public void QuitApplication() { }
            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(new Size(100, 20));
            public IResourceDictionary GetSystemResources() => new ResourceDictionary();
        }

        private class Data : IWellbeingDataService
        {
            public WellbeingData WellbeingData;
            public event EventHandler<NewDataReceivedEventArgs> NewDataReceived;
            public Task RefreshData() { NewDataReceived?.Invoke(this, new NewDataReceivedEventArgs(WellbeingData)); return Task.CompletedTask; }
        }

        private static IEnumerable<Element> Descendants(Element element) =>
            new[] { element }.Concat(((IElementController)element).LogicalChildren.SelectMany(Descendants));

        [Fact]
        public async Task Routes_give_the_dashboards_and_popups_with_the_computed_figures()
        {
            Xamarin.Forms.Device.PlatformServices = new Platform();
            DependencyService.RegisterSingleton<ISystemResourcesProvider>(new Platform());
            var data = new Data { WellbeingData = await DataTests.SampleData() };
            var views = new Views();
            var services = new ServiceCollection();
            foreach (var service in new[] { typeof(IUiThreadService), typeof(ILocalizationService), typeof(IDeviceInformationService), typeof(IDeviceConnectionService),
                typeof(IConfigurationService), typeof(IPopupNavigationService), typeof(IColorRepository), typeof(IDataTrackingService), typeof(IBleConnectionService),
                typeof(IApplicationLifecycle), typeof(INavigationService), typeof(IAlertService), typeof(IHearingSystemFeatureService) })
            {
                services.AddSingleton(service, Env.Provider.GetService(service));
            }
            services.AddSingleton<IWellbeingDataService>(data);
            services.AddSingleton<IViewRepository>(views);
            FormsStartup.ConfigureServices(services);
            views.Provider = services.BuildServiceProvider();
            FormsStartup.Configure(views.Provider);

            Assert.Equal(8, views.Routes.Count);
            foreach (var route in views.Routes.Keys)
            {
                var page = await views.Retrieve<Page>(route);
                page.SendAppearing();
            }

            var physical = await views.Retrieve<Page>("/wellbeing.normevan/physicalactivity");
            physical.SendAppearing();
            await Wait.Until(() => Descendants(physical).OfType<Label>().Any(l => l.AutomationId == "TA-ActivityTileDuration" && l.Text == "00:30"));
            var labels = Descendants(physical).OfType<Label>().ToList();
            Assert.Contains(labels, l => l.Text == "WellbeingNormeVan_Movement_Moderate_Title");
            Assert.Contains(labels, l => l.AutomationId == "TA-ActivityTileDuration" && l.Text == "00:30");
            Assert.NotNull(Descendants(physical).OfType<Microcharts.Forms.ChartView>().First().Chart);

            // The menu shows the step counter tile while its setting is on (ScreenTests switch it with the firmware).
            await Env.Config.SetConfiguration(Component.Wellbeing.NormeVan.ConfigurationKeys.StepCounterFeatureEnabled, true);
            var menu = await views.Retrieve<MainMenuPage>(FormsStartup.MainMenuRoute);
            menu.SendAppearing();
            Assert.Equal(4, ((IEnumerable<object>)Descendants(menu).OfType<CollectionView>().Single().ItemsSource).Count());
        }
    }
}
