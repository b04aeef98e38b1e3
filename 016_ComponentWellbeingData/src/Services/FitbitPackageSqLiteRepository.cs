/*
 * Persists Fitbit packages in a SQLite table through sqlite-net and hands them back in the
 * device's time zone. The constructor must run first: it adds any mapped columns an existing table
 * lacks, or creates the table. SaveAll stores timestamps converted to UTC, skips batches whose
 * package key is already stored, and notifies subscribers when anything was inserted. GetAll reads
 * the rows, deletes extra copies that share the same counter, package number and order, and
 * converts the remaining rows back from UTC.
 */
using Component.Contracts;
using Component.Contracts.Models;
using Component.Core.Logging;
using Component.Wellbeing.Data.Utils;
using Microsoft.Extensions.Logging;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Component.Wellbeing.Data.Services
{
    /// <summary>
    /// The purpose of the FitbitPackageRepository is providing
    /// persisted packages of type FitbitPackage with all available metrics
    /// </summary>
    public class FitbitPackageSqLiteRepository : IFitbitPackageRepository
    {
        private EventHandler _newFitbitPackageAvailableHandler;
        private readonly SQLiteConnection _sqLiteDbConnection;
        private readonly ILogger<FitbitPackageSqLiteRepository> _logger;

        /// <summary>
        /// Adding a handler also calls it at once with empty arguments. A subscriber therefore runs
        /// immediately and again after every save that inserts rows; removing it only detaches it.
        /// </summary>
        public event EventHandler NewFitbitPackageReceived
        {
            add
            {
                _newFitbitPackageAvailableHandler += value;
                value?.Invoke(this, EventArgs.Empty);
            }
            remove { _newFitbitPackageAvailableHandler -= value; }
        }

        public FitbitPackageSqLiteRepository(SQLiteConnection sqLiteDbConnection, ILogger<FitbitPackageSqLiteRepository> logger)
        {
            _sqLiteDbConnection = sqLiteDbConnection;
            _logger = logger;

            // An existing table with fewer columns than the model maps gets the missing
            // columns added. Otherwise CreateTable makes the table, or keeps it as it is.
            if (IsMigrationRequired())
            {
                MigrateDatabase();
            }
            else
            {
                _sqLiteDbConnection.CreateTable<FitbitPackage>(CreateFlags.ImplicitPK | CreateFlags.AutoIncPK);
            }
        }

        public async Task<IEnumerable<FitbitPackage>> GetAll(TimeZoneInfo deviceTimeZone, DateTime? fromDateTime = null)
        {
            using (new PerformanceLogger(_logger, "Read fitbit packages from SQLite"))
            {
                // Without a start time DateTime.MinValue is used, which the filter below reads as
                // no lower bound. With a start time, the local time is turned to UTC before it is
                // compared with FetchTime.
                var dateTime = fromDateTime.HasValue ? TimeZoneConverter.ToUtc(fromDateTime.Value, deviceTimeZone) : DateTime.MinValue;
                // Rows with the same OperationTimeCounter, PackageNumber and Order count as one
                // package.
                var fitbitPackagesGroups =
                    _sqLiteDbConnection.Table<FitbitPackage>()
                        .Where(package => dateTime == DateTime.MinValue || package.FetchTime > dateTime)
                        .GroupBy(p => new { p.OperationTimeCounter, p.PackageNumber, p.Order })
                        .ToList();
                // Every row after the first in its group is deleted from the table by Guid, so a
                // read also removes stored copies. Which copy survives depends on the order in
                // which the rows are read.
                var duplicates = fitbitPackagesGroups.SelectMany(g => g.Skip(1));
                DeleteAll(duplicates);
                var unique = fitbitPackagesGroups.Select(g => g.First());

                // All the work above runs synchronously, and the returned task is already
                // complete.
                return await Task.FromResult(TimeZoneConverter.FromUtc(unique, deviceTimeZone));
            }
        }

        public Task SaveAll(IEnumerable<FitbitPackage> fitbitPackages)
        {
            return Task.Run(() =>
            {
                // Here packages are grouped without Order, so each group covers a whole package
                // number and counter pair. If any stored row already has that pair, the whole
                // group is skipped, including entries not yet stored.
                var groupedPackages = fitbitPackages.GroupBy(p => new { p.PackageNumber, p.OperationTimeCounter });
                var wasAnyPackageInserted = false;
                foreach (var group in groupedPackages)
                {
                    var doesPackageExistAlready = _sqLiteDbConnection.Table<FitbitPackage>().Any(p => p.OperationTimeCounter == group.Key.OperationTimeCounter && p.PackageNumber == group.Key.PackageNumber);
                    if (!doesPackageExistAlready)
                    {
                        // Each group goes in as one transaction, with its timestamps converted to
                        // UTC.
                        if (_sqLiteDbConnection.InsertAll(group.Select(f => TimeZoneConverter.ToUtc(f)), true) > 0)
                            wasAnyPackageInserted = true;
                    }
                }

                // The event fires once per call, after all groups, and only if at least one row
                // was inserted. A call that stores nothing notifies nobody.
                if (wasAnyPackageInserted)
                {
                    _newFitbitPackageAvailableHandler?.Invoke(this, EventArgs.Empty);
                }
            });
        }

        private bool IsMigrationRequired()
        {
            var tableInfo = _sqLiteDbConnection.GetTableInfo("FitbitPackage");
            // An empty column list means the table does not exist yet, and that case is left to
            // CreateTable. A table with 10 columns against 12 mapped columns needs migration; an
            // equal or larger count does not.
            return tableInfo.Count != 0 && tableInfo.Count < _sqLiteDbConnection.GetMapping(typeof(FitbitPackage), CreateFlags.ImplicitPK | CreateFlags.AutoIncPK).Columns.Length;
        }

        private void MigrateDatabase()
        {
            // Names are compared in upper case, so a column that differs only in letter case is
            // not treated as missing.
            var columns = _sqLiteDbConnection
                .GetTableInfo("FitbitPackage")
                .Select(c => c.Name.ToUpperInvariant()).ToList();
            var mapping = _sqLiteDbConnection.GetMapping(typeof(FitbitPackage), CreateFlags.ImplicitPK | CreateFlags.AutoIncPK);
            var missingColumns = mapping.Columns.Select(c => c.Name.ToUpperInvariant())
                .Except(columns).ToList();
            var newColumns = mapping.Columns.Where(c => missingColumns.Contains(c.Name.ToUpperInvariant()));

            foreach (var column in newColumns)
            {
                // Each missing column is added with its mapped declaration, and existing columns
                // and rows are kept.
                var query = "alter table \"" + mapping.TableName + "\" add column " + Orm.SqlDecl(column, true, true);
                _sqLiteDbConnection.Execute(query);
            }
        }

        private void DeleteAll(IEnumerable<FitbitPackage> fitbitPackages)
        {
            foreach (var package in fitbitPackages)
            {
                // One parameterised DELETE runs per package, matched on its Guid as text.
                _sqLiteDbConnection.Execute("DELETE FROM [FitbitPackage] WHERE [guid] = ?", package.Guid.ToString());
            }
        }
    }
}
