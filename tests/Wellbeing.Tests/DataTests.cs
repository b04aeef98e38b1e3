using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Component.Wellbeing.Contracts.Models;
using Component.Wellbeing.Contracts.Services;
using Component.Wellbeing.Data.Services;
using Component.Wellbeing.Data.Utils;
using Foundation.Core.BusinessLayer.DataStructures.ExtendedDataCollection;
using Microsoft.Extensions.Logging.Abstractions;
using SQLite;
using Xunit;

namespace Wellbeing.Tests
{
    public class DataTests
    {
        internal static SQLiteConnection NewDatabase() => new SQLiteConnection(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db3"));

        internal static FitbitPackageSqLiteRepository NewRepository(SQLiteConnection connection = null) =>
            new FitbitPackageSqLiteRepository(connection ?? NewDatabase(), NullLogger<FitbitPackageSqLiteRepository>.Instance);

        internal static FitbitPackage Package(DateTime start, uint mobility, uint number, int order, uint? steps = null, uint ownVoice = 0) => new FitbitPackage
        {
            FetchTime = DateTime.Now,
            PackageNumber = number,
            OperationTimeCounter = 100 + number,
            Order = order,
            EstimatedTimestampMin = start,
            EstimatedTimestampMax = start.AddMinutes(1),
            MobilityClass = mobility,
            StepCounter = steps,
            OwnVoiceSeconds = ownVoice
        };

        /// <summary>
        /// Today from 08:00: 30 min moderate (class 4, own voice all along), 10 + 5 min fast (5, 6),
        /// 15 min other with the step counter going 1,200 .. 4,700; yesterday at 20:00: 12 min moderate,
        /// one step counter (1,200) alone.
        /// </summary>
        internal static List<FitbitPackage> SamplePackages()
        {
            var morning = DateTime.Today.AddHours(8);
            var packages = new List<FitbitPackage>();
            for (var i = 0; i < 30; i++) packages.Add(Package(morning.AddMinutes(i), 4, 1, i, ownVoice: 60));
            for (var i = 0; i < 10; i++) packages.Add(Package(morning.AddMinutes(30 + i), 5, 2, i));
            for (var i = 0; i < 5; i++) packages.Add(Package(morning.AddMinutes(40 + i), 6, 2, 10 + i));
            for (var i = 0; i < 15; i++) packages.Add(Package(morning.AddMinutes(45 + i), 1, 3, i, i == 0 ? 1200u : i == 14 ? 4700u : (uint?)null));
            for (var i = 0; i < 12; i++) packages.Add(Package(DateTime.Today.AddDays(-1).AddHours(20).AddMinutes(i), 4, 4, i, i == 0 ? 1200u : (uint?)null));
            return packages;
        }

        internal static async Task<WellbeingData> SampleData()
        {
            var repository = NewRepository();
            await repository.SaveAll(SamplePackages());
            return await new ActivityCalculator(repository).CalculateWellbeingData();
        }

        [Fact]
        public async Task Packages_give_todays_and_yesterdays_figures()
        {
            var data = await SampleData();

            Assert.Equal(TimeSpan.FromMinutes(30), data.ForActualPeriod(ActualPeriod.Today, Activity.Resting).Duration);
            Assert.Equal(TimeSpan.FromMinutes(15), data.ForActualPeriod(ActualPeriod.Today, Activity.Activity).Duration);
            Assert.Equal(TimeSpan.FromMinutes(60), data.ForActualPeriod(ActualPeriod.Today, Activity.Intensity).Duration);
            Assert.Equal(3500u, data.ForActualPeriod(ActualPeriod.Today, Activity.Steps).StepCount);
            Assert.Equal(2, data.ForActualPeriod(ActualPeriod.Today, Activity.Interaction).Level);
            Assert.Equal(TimeSpan.FromMinutes(12), data.ForActualPeriod(ActualPeriod.Yesterday, Activity.Resting).Duration);
            Assert.Equal(0u, data.ForActualPeriod(ActualPeriod.Yesterday, Activity.Steps).StepCount);
        }

        [Theory]
        [InlineData(HistoricPeriod.Day, 3, 30)]
        [InlineData(HistoricPeriod.Week, 7, 42)]
        [InlineData(HistoricPeriod.Month, 4, 42)]
        [InlineData(HistoricPeriod.Year, 12, 42)]
        public async Task Each_history_period_is_a_series_holding_now_up_to_the_end_of_today(HistoricPeriod period, int count, int moderateMinutes)
        {
            var data = await SampleData();
            var now = DateTime.Now;

            foreach (var activity in Enum.GetValues(typeof(Activity)).Cast<Activity>())
            {
                var records = data.ForHistoricPeriod(period, activity).ToList();
                Assert.Equal(count, records.Count);
                Assert.Single(records, r => r.PeriodStart <= now && now < r.PeriodEnd);
                Assert.True(records.Last().PeriodStart < now.Date.AddDays(1) && now.Date.AddDays(1) <= records.Last().PeriodEnd);
                Assert.All(records.Skip(1).Zip(records), pair => Assert.Equal(pair.Second.PeriodEnd, pair.First.PeriodStart));
            }

            Assert.Equal(moderateMinutes, data.ForHistoricPeriod(period, Activity.Resting).Sum(r => r.Duration.TotalMinutes));
            Assert.Equal(3500u, (uint)data.ForHistoricPeriod(period, Activity.Steps).Sum(r => r.StepCount));
        }

        [Theory]
        [InlineData(0, 1, 0)]
        [InlineData(1, 1, 1)]
        [InlineData(14, 1, 1)]
        [InlineData(15, 1, 2)]
        [InlineData(45, 1, 3)]
        [InlineData(90, 1, 4)]
        [InlineData(210, 7, 2)]
        public void Social_level_follows_own_voice_minutes_per_day(int minutes, int days, int level)
        {
            var start = DateTime.Today.AddDays(-days);
            var packages = Enumerable.Range(0, minutes).Select(i => Package(start.AddMinutes(i + 1), 1, 1, i, ownVoice: 60)).ToList();

            Assert.Equal(level, new SocialScoresCalculator().CalculateLevel(packages, start, start.AddDays(days)));
        }

        [Fact]
        public async Task Duplicate_packages_are_stored_and_read_once()
        {
            var connection = NewDatabase();
            var repository = NewRepository(connection);
            var notified = 0;
            repository.NewFitbitPackageReceived += (s, e) => notified++;
            var packages = SamplePackages();

            await repository.SaveAll(packages);
            await repository.SaveAll(packages);
            var copy = Package(packages[0].EstimatedTimestampMin, 4, 1, 0);
            connection.Insert(TimeZoneConverter.ToUtc(copy));

            Assert.Equal(packages.Count, (await repository.GetAll(TimeZoneInfo.Local)).Count());
            Assert.Equal(packages.Count, connection.Table<FitbitPackage>().Count());
            Assert.Equal(2, notified);
        }

        [Fact]
        public async Task A_fit_packet_read_twice_counts_once()
        {
            var packet = new FitPacketDto { PackageNumber = 7, DataLoggingLatestFitMinute = 500 };
            foreach (var record in packet.FitPackages) record.MobilityClass = 4;
            var repository = NewRepository();

            // Read yesterday at noon: no minute of it straddles midnight, whatever the time now.
            var fetched = DateTime.Today.AddHours(-12);
            await repository.SaveAll(FitPacketConverter.ToFitbitPackages(packet, fetched));
            await repository.SaveAll(FitPacketConverter.ToFitbitPackages(packet, fetched.AddMinutes(3)));
            var data = await new ActivityCalculator(repository).CalculateWellbeingData();

            Assert.Equal(10, data.ForHistoricPeriod(HistoricPeriod.Week, Activity.Resting).Sum(r => r.Duration.TotalMinutes));
        }

        [Fact]
        public async Task Older_table_gets_the_missing_columns()
        {
            var connection = NewDatabase();
            connection.Execute("create table FitbitPackage (Id integer primary key autoincrement, guid varchar(36), FetchTime bigint, PackageNumber integer, OperationTimeCounter integer, [Order] integer, EstimatedTimestampMin bigint, EstimatedTimestampMax bigint, MobilityClass integer)");

            var repository = NewRepository(connection);
            await repository.SaveAll(new[] { Package(DateTime.Today.AddHours(1), 4, 1, 0, 77, 30) });

            var columns = connection.GetTableInfo("FitbitPackage").Select(c => c.Name).ToList();
            Assert.Contains("StepCounter", columns);
            Assert.Contains("OwnVoiceSeconds", columns);
            var stored = (await repository.GetAll(TimeZoneInfo.Local)).Single();
            Assert.Equal(77u, stored.StepCounter);
            Assert.Equal(30u, stored.OwnVoiceSeconds);
        }

        [Fact]
        public async Task Times_are_stored_in_utc_and_read_in_the_zone_asked_for()
        {
            var plusThree = TimeZoneInfo.CreateCustomTimeZone("Test+3", TimeSpan.FromHours(3), "Test+3", "Test+3");
            var local = new DateTime(2024, 7, 1, 12, 0, 0, DateTimeKind.Local);
            var repository = NewRepository();

            await repository.SaveAll(new[] { Package(local, 4, 1, 0) });
            var read = (await repository.GetAll(plusThree)).Single();

            Assert.Equal(local.ToUniversalTime().AddHours(3), read.EstimatedTimestampMin);
            Assert.Equal(new DateTime(2024, 7, 1, 9, 0, 0), TimeZoneConverter.ToUtc(new DateTime(2024, 7, 1, 12, 0, 0), plusThree));
            Assert.Empty(await repository.GetAll(plusThree, TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow.AddHours(1), plusThree)));
            Assert.Single(await repository.GetAll(plusThree, TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow.AddHours(-1), plusThree)));
        }

        [Fact]
        public async Task Data_service_refreshes_its_listeners_when_new_packages_are_stored()
        {
            var repository = NewRepository();
            await repository.SaveAll(SamplePackages());
            var service = new WellbeingDataService(new ActivityCalculator(repository), repository, new Config());
            var received = new List<WellbeingData>();
            service.NewDataReceived += (s, e) => { lock (received) received.Add(e.WellbeingData); };
            await Wait.Until(() => received.Count == 1);

            await repository.SaveAll(new[] { Package(DateTime.Today.AddHours(10), 4, 9, 0) });
            await Wait.Until(() => received.Count == 2);

            Assert.Equal(new[] { 30d, 31d }, received.Select(d => d.ForActualPeriod(ActualPeriod.Today, Activity.Resting).Duration.TotalMinutes));
        }
    }
}
