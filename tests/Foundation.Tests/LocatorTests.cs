using System;
using System.Collections.Generic;
using Foundation.Core;
using Foundation.Core.BusinessLayer.Locator;
using Foundation.Core.BusinessLayer.Logger;
using Foundation.Core.BusinessLayer.Manager.DebugItems;
using Foundation.Core.BusinessLayer.MetaInformation;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Foundation.Tests
{
    public interface IFirst { }
    public interface ISecond { }
    public class Both : IFirst, ISecond { }
    public class Other : IFirst { }
    public class Dependency { }
    public class NeedsDependency
    {
        public NeedsDependency(Dependency dependency, IFirst optional = null)
        {
            Dependency = dependency;
            Optional = optional;
        }

        public Dependency Dependency { get; }
        public IFirst Optional { get; }
    }

    public class LocatorTests
    {
        private readonly ServiceCollection _services = new ServiceCollection();
        private readonly Locator _locator;
        private readonly IBasicServiceCollection _collection;

        public LocatorTests()
        {
            _locator = new Locator(_services);
            _collection = new LocatorBasicServiceCollectionAdapter(_locator);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void RegisterManySingleton_GivesOneInstanceForAllListedTypes(bool listConcreteType)
        {
            var types = listConcreteType
                ? new[] { typeof(Both), typeof(IFirst), typeof(ISecond) }
                : new[] { typeof(IFirst), typeof(ISecond) };
            _collection.RegisterManySingleton<Both>(types);
            _locator.Build();

            var first = _locator.Resolve<IFirst>();
            Assert.Same(first, _locator.Resolve<ISecond>());
            Assert.Same(first, _locator.Resolve<Both>());
            Assert.Same(first, _locator.Resolve<IFirst>());
        }

        [Fact]
        public void LastRegistrationWins()
        {
            _collection.RegisterSingleton<IFirst, Other>();
            _collection.RegisterManySingleton<Both>(typeof(IFirst), typeof(ISecond));
            _collection.Register<ISecond, Both>();
            _locator.Build();

            Assert.IsType<Both>(_locator.Resolve<IFirst>());
            // The transient registration came last: a new instance each time.
            Assert.NotSame(_locator.Resolve<ISecond>(), _locator.Resolve<ISecond>());
        }

        [Fact]
        public void CreateInstance_WorksForUnregisteredTypes_AndAlwaysCreatesNew()
        {
            _collection.RegisterSingleton<Dependency>();
            _locator.Build();

            var a = _locator.CreateInstance<NeedsDependency>();
            var b = _locator.CreateInstance<NeedsDependency>();

            Assert.NotSame(a, b);
            Assert.Same(_locator.Resolve<Dependency>(), a.Dependency);
            Assert.Null(a.Optional);
        }

        [Fact]
        public void Resolve_FillsOptionalParametersThatAreNotRegistered()
        {
            _collection.RegisterSingleton<Dependency>();
            _collection.Register<NeedsDependency>();
            _locator.Build();

            Assert.Null(_locator.Resolve<NeedsDependency>().Optional);
        }

        [Fact]
        public void ServiceCollectionIsShared_WithMicrosoftDependencyInjectionUsers()
        {
            _collection.RegisterSingleton<Dependency>();
            // What a Component Startup.ConfigureServices(IServiceCollection) would do.
            _services.AddTransient<NeedsDependency>();
            var provider = _locator.Build();

            Assert.NotNull(_locator.Resolve<NeedsDependency>().Dependency);
            Assert.Same(_locator.Resolve<Dependency>(), provider.GetRequiredService<Dependency>());
        }

        [Fact]
        public void RaiseInitialized_RunsHandlersThatUnregisterThemselvesOnce()
        {
            var calls = new List<string>();
            Action<IBasicLocator> first = null;
            first = l =>
            {
                _locator.UnregisterFromLocatorIsInitialized(first);
                calls.Add("first");
            };
            void Second(IBasicLocator l)
            {
                _locator.UnregisterFromLocatorIsInitialized(Second);
                calls.Add("second");
                Assert.Same(_locator, l);
            }

            _locator.RegisterOnLocatorIsInitialized(first);
            _locator.RegisterOnLocatorIsInitialized(Second);
            _locator.Build();

            _locator.RaiseLocatorIsInitialized();
            _locator.RaiseLocatorIsInitialized();

            Assert.Equal(new[] { "first", "second" }, calls);
        }

        [Fact]
        public void Resolve_BeforeBuild_Throws()
        {
            Assert.Throws<InvalidOperationException>(() => _locator.Resolve<Dependency>());
        }

        [Fact]
        public void FoundationBaseInit_RegistersCoreServices_AndAddsThePlatformOutput()
        {
            var output = new RecordingOutput();
            FoundationBase.Init(_collection, _locator);
            _collection.RegisterInstance<IOutput>(output);
            _locator.Build();
            _locator.RaiseLocatorIsInitialized();

            try
            {
                Log.Warning("hello", "tag");

                Assert.Contains(output.Messages, m => m.Content == "hello" && m.Type == "Warning" && m.Tag == "tag");
                Assert.Contains(Log.Store.GetLogMessages(), m => m.Content == "hello");
                Assert.NotNull(_locator.Resolve<IDebugViewItemService>());
                Assert.NotNull(_locator.Resolve<global::Logger.Contracts.ILogger>());
                Assert.Contains(_locator.Resolve<IMetaInformationManager>().GetRegisteredInformation(),
                    m => m.Name == nameof(FoundationBase) && m.AssemblyName == "Foundation.Core");
            }
            finally
            {
                Log.RemoveOutput(output);
            }
        }

        private class RecordingOutput : IOutput
        {
            public List<LogMessage> Messages { get; } = new List<LogMessage>();

            public void Write(LogMessage message) => Messages.Add(message);
        }
    }
}
