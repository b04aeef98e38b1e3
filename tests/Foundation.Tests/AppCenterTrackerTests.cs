using System;
using System.Collections.Generic;
using System.Linq;
using Foundation.Core.AppCenter.BusinessLayer.Logger.AppCenter;
using Foundation.Core.BusinessLayer.Logger;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Xunit;

namespace Foundation.Tests
{
    [Collection("AppCenter")]
    public class AppCenterTrackerTests : IDisposable
    {
        private readonly AppCenterTracker _tracker = new AppCenterTracker();

        public AppCenterTrackerTests()
        {
            Microsoft.AppCenter.AppCenter.Reset();
        }

        public void Dispose()
        {
            Microsoft.AppCenter.AppCenter.Reset();
        }

        [Fact]
        public void NothingIsTracked_BeforeAppCenterIsStarted_OrWithAnEmptyKey()
        {
            _tracker.StartAppCenter("");

            Assert.True(_tracker.TrackEvents("event"));
            Assert.Empty(Analytics.TrackedEvents);
        }

        [Theory]
        [InlineData(255, 124, 124, true)]
        [InlineData(256, 1, 1, false)]
        [InlineData(10, 125, 1, false)]
        [InlineData(10, 1, 125, false)]
        public void TrackEvents_RejectsTooLongNamesKeysAndValues(int nameLength, int keyLength, int valueLength, bool tracked)
        {
            _tracker.StartAppCenter("app-secret");
            var properties = new Dictionary<string, string> { { new string('k', keyLength), new string('v', valueLength) } };

            Assert.Equal(tracked, _tracker.TrackEvents(new string('e', nameLength), properties));
            Assert.Equal(tracked ? 1 : 0, Analytics.TrackedEvents.Count);
        }

        [Fact]
        public void TrackEvents_SendsNullValuesAsText_AndStopsWhenAnalyticsIsDisabled()
        {
            _tracker.StartAppCenter("app-secret");

            _tracker.TrackEvents("first", new Dictionary<string, string> { { "a", null } });
            _tracker.DisableAnalytics();
            _tracker.TrackEvents("second");

            var tracked = Assert.Single(Analytics.TrackedEvents);
            Assert.Equal("first", tracked.Name);
            Assert.Equal("null", tracked.Properties["a"]);
            Assert.False(_tracker.IsAnalyticsEnabled().Result);
        }

        [Fact]
        public void LogMessagesAndHandledExceptions_AreTracked()
        {
            _tracker.StartAppCenter("app-secret");
            var message = new LogMessage("connection lost", LogMessageType.Error.ToString());

            _tracker.TrackEventFromLogMessage(message);
            _tracker.TrackHandledException(new InvalidOperationException("boom"), new Dictionary<string, string> { { "where", "test" } });

            var tracked = Assert.Single(Analytics.TrackedEvents);
            Assert.Equal("connection lost", tracked.Name);
            Assert.Equal("Error", tracked.Properties["Type"]);
            Assert.Equal("boom", Crashes.TrackedErrors.Single().Error.Message);
            Assert.Equal("test", Crashes.TrackedErrors.Single().Properties["where"]);
        }
    }
}
