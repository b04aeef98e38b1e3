using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BleWrapper.Core;
using BleWrapper.Core.Contracts;
using Foundation.Core;
using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.BusinessLayer.HiCommands;
using Foundation.Core.BusinessLayer.Locator;
using Microsoft.Extensions.DependencyInjection;
using SimulatedHearingAids;
using Xunit;

namespace Ble.Tests
{
    [Collection("SimulatedRadio")]
    public class CompositionTests
    {
        /// <summary>
        /// The parts' registrations over one Microsoft DI container, as the program's start does.
        /// </summary>
        private class Container : IBasicServiceCollection, IBasicLocator
        {
            private readonly ServiceCollection _services = new ServiceCollection();
            private readonly List<Action<IBasicLocator>> _onInitialized = new List<Action<IBasicLocator>>();
            private IServiceProvider _provider;

            public void Register<TImplementation>() where TImplementation : class => _services.AddTransient<TImplementation>();
            public void Register<TService, TImplementation>() where TService : class where TImplementation : class, TService => _services.AddTransient<TService, TImplementation>();
            public void RegisterSingleton<TImplementation>() where TImplementation : class => _services.AddSingleton<TImplementation>();
            public void RegisterSingleton<TService, TImplementation>() where TService : class where TImplementation : class, TService => _services.AddSingleton<TService, TImplementation>();
            public void RegisterInstance<TService>(TService instance) where TService : class => _services.AddSingleton(instance);

            public void RegisterManySingleton<TImplementation>(params Type[] serviceTypes) where TImplementation : class
            {
                _services.AddSingleton<TImplementation>();
                foreach (var serviceType in serviceTypes)
                {
                    _services.AddSingleton(serviceType, provider => provider.GetRequiredService<TImplementation>());
                }
            }

            public T Resolve<T>() where T : class => _provider.GetRequiredService<T>();
            public T CreateInstance<T>() where T : class => ActivatorUtilities.CreateInstance<T>(_provider);
            public void RegisterOnLocatorIsInitialized(Action<IBasicLocator> handler) => _onInitialized.Add(handler);
            public void UnregisterFromLocatorIsInitialized(Action<IBasicLocator> handler) => _onInitialized.Remove(handler);

            public void Build()
            {
                _provider = _services.BuildServiceProvider();
                BasicLocator.CurrentBasic = this;
                foreach (var handler in _onInitialized.ToList())
                {
                    handler(this);
                }
            }
        }

        [Fact]
        public async Task RuleSetVersionBabyBoomerSupportAndConfiguration_AreReadThroughTheHiCommandQueue()
        {
            SimulatedBleRadio.Reset();
            var container = new Container();
            FoundationBase.Init(container, container);
            HiCommandsRegistration.Init(container);
            Fapi.Core.Fapi.Init(container, container);
            BleWrapperCore.Init(container);
            container.Build();

            var discovery = container.Resolve<IBleDiscovery>();
            IBleHearingSystem system = null;
            await discovery.DiscoverHearingSystemsAsync(result => system = result.HearingSystem, CancellationToken.None);
            await discovery.SelectAsync(system, CancellationToken.None);
            Assert.Same(system, container.Resolve<IBleWrapper>().SelectedHearingSystem);

            using (var timeout = new CancellationTokenSource(TimeSpan.FromSeconds(10)))
            {
                Assert.True(await system.BabyBoomerManager.IsBabyBoomerFeatureSupportedAsync(Side.Right).WaitAsync(timeout.Token));
                Assert.NotNull(await system.RuleSetVersionManager.GetRuleSetVersionAsync(Side.Left, timeout.Token).WaitAsync(timeout.Token));
                Assert.True(await system.IntelliZoomManager.IsIntelliZoomFeatureSupportedAsync(Side.Left, timeout.Token));
                Assert.NotEmpty(system.Left.Configuration.Programs);
            }
        }
    }
}
