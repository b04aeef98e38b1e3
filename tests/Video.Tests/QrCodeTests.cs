using System;
using System.Collections.Generic;
using System.Linq;
using Foundation.Core;
using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.BusinessLayer.Locator;
using Microsoft.Extensions.DependencyInjection;
using QrCode.Core.Contracts;
using Xunit;

namespace Video.Tests
{
    public class QrCodeTests
    {
        /// <summary>Just enough container for QrCode.Init and FoundationBase.Init.</summary>
        private class Container : IBasicServiceCollection, IBasicLocator
        {
            private readonly ServiceCollection _services = new ServiceCollection();
            private ServiceProvider _provider;
            public void Register<TImplementation>() where TImplementation : class => _services.AddTransient<TImplementation>();
            public void Register<TService, TImplementation>() where TService : class where TImplementation : class, TService => _services.AddTransient<TService, TImplementation>();
            public void RegisterSingleton<TImplementation>() where TImplementation : class => _services.AddSingleton<TImplementation>();
            public void RegisterSingleton<TService, TImplementation>() where TService : class where TImplementation : class, TService => _services.AddSingleton<TService, TImplementation>();
            public void RegisterManySingleton<TImplementation>(params Type[] serviceTypes) where TImplementation : class => throw new NotSupportedException();
            public void RegisterInstance<TService>(TService instance) where TService : class => _services.AddSingleton(instance);
            public T Resolve<T>() where T : class => (_provider ??= _services.BuildServiceProvider()).GetRequiredService<T>();
            public T CreateInstance<T>() where T : class => throw new NotSupportedException();
            public void RegisterOnLocatorIsInitialized(Action<IBasicLocator> onLocatorIsInitialized) { }
            public void UnregisterFromLocatorIsInitialized(Action<IBasicLocator> onLocatorIsInitialized) { }
        }

        private static IQrCodeConverter Converter()
        {
            var container = new Container();
            FoundationBase.Init(container, container);
            QrCode.Core.QrCode.Init(container);
            return container.Resolve<IQrCodeConverter>();
        }

        [Fact]
        public void QrTextWithoutProgramsIsRefused()
        {
            Assert.Throws<InvalidQrCodeConfigurationException>(() => Converter().ToBasicHearingSystem("[{\"HiSide\":0,\"ProgramSlotConfig\":[]}]"));
        }

        [Fact]
        public void QrTextBecomesAHearingSystemWithBothSides()
        {
            const string qrText = "[" +
                "{\"HiSide\":0,\"Platform\":2,\"FirmwareMajorVersion\":2,\"FirmwareMinorVersion\":5,\"IntelliZoomAvailable\":true,\"SideLookAvailable\":false," +
                "\"VolumeControlDecoupled\":false,\"TinnitusVolumeControlDecoupled\":true,\"ProgramSlotConfig\":[" +
                "{\"CodingHpNames\":5},{\"CodingHpNames\":0,\"CrosActive\":true},{\"CodingHpNames\":7,\"CrosActive\":true,\"CrosVcAvailable\":true}]}," +
                "{\"HiSide\":1,\"Platform\":9,\"VolumeControlDecoupled\":true,\"ProgramSlotConfig\":[{\"CodingHpNames\":3}]}]";

            var system = Converter().ToBasicHearingSystem(qrText);

            var left = system.Left.Configuration;
            Assert.Equal((Side.Left, Platform.HearUnityXt, new Version(2, 5)), (system.Left.Side, left.Platform, left.FirmwareVersion));
            Assert.True(left.SideLookAvailable && left.IntelliLookAvailable); // follow IntelliZoom on HearUnityXt
            Assert.Equal((false, true), (left.VolumeControlDecoupled, left.TinnitusVolumeControlDecoupled));
            Assert.Equal(new[] { 0, 1 }, left.Programs.Select(p => (int)p.Id));
            Assert.Equal(HiCrosType.BilateralWithRemoteControl, left.HiCrosType);

            var right = system.Right.Configuration;
            Assert.Equal((Side.Right, Platform.QuestaIteraM, HiCrosType.Unilateral, true), (system.Right.Side, right.Platform, right.HiCrosType, right.VolumeControlDecoupled));
        }
    }
}
