// Stand-in for the Forms platform (Android) in tests: just enough of IPlatformServices and the
// system resources for pages, bindings and navigation to run without a device.
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace FoundationUi.Tests
{
    internal static class FormsTestPlatform
    {
        private static readonly object Lock = new object();
        private static bool _initialized;

        public static void Init()
        {
            lock (Lock)
            {
                if (_initialized)
                {
                    return;
                }

                _initialized = true;

                Device.PlatformServices = new TestPlatformServices();
                DependencyService.Register<ISystemResourcesProvider, TestSystemResourcesProvider>();
            }
        }

        private class TestSystemResourcesProvider : ISystemResourcesProvider
        {
            public IResourceDictionary GetSystemResources() => new ResourceDictionary();
        }

        private class TestTicker : Ticker
        {
            protected override void DisableTimer() { }
            protected override void EnableTimer() { }
        }

        private class TestPlatformServices : IPlatformServices
        {
            public bool IsInvokeRequired => false;
            public OSAppTheme RequestedTheme => OSAppTheme.Light;
            public string RuntimePlatform => Device.Android;
            public void BeginInvokeOnMainThread(Action action) => action();
            public Ticker CreateTicker() => new TestTicker();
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
        }
    }
}
