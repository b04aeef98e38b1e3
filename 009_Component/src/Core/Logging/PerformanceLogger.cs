/*
 * Times a block of work from construction to disposal and writes one information-level log entry
 * about it. The constructor starts a stopwatch. Dispose stops it and passes the stored key and
 * optional extra dimensions to StopAndLog, which merges them with the elapsed milliseconds and
 * hands the result to LogWithCustomDimensions. Wrapping the work in a using statement makes
 * disposal end the measurement.
 */
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.Extensions.Logging;

namespace Component.Core.Logging
{
    public class PerformanceLogger : System.IDisposable
    {
        private readonly ILogger _logAdapter;
        private readonly string _key;
        private readonly Dictionary<string, string> _additionalDimensions;
        private readonly Stopwatch _stopwatch;

        public PerformanceLogger(ILogger logAdapter, string key, Dictionary<string, string> additionalDimensions = null)
        {
            _logAdapter = logAdapter;
            _key = key;
            _additionalDimensions = additionalDimensions;
            _stopwatch = Stopwatch.StartNew();
        }
        
        private void StopAndLog(string key, Dictionary<string, string> additionalDimensions = null)
        {
            _stopwatch.Stop();

            // Build custom dimensions
            var customDimensions = new Dictionary<string, string>
            {
                ["Duration"] = _stopwatch.ElapsedMilliseconds.ToString(),
                ["MeasurementKey"] = key
            };

            if (additionalDimensions != null)
            {
                // Append more custom dimensions
                foreach (var pair in additionalDimensions)
                {
                    // Dictionary.Add throws if an extra dimension reuses the name Duration or
                    // MeasurementKey, so callers must avoid those two keys.
                    customDimensions.Add(pair.Key, pair.Value);
                }
            }

            _logAdapter.LogWithCustomDimensions(
                LogLevel.Information,
                $"[PERFORMANCE] {key}",
                customDimensions);
        }

        public void Dispose()
        {
            StopAndLog(_key, _additionalDimensions);
        }
    }
}
