using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Component.Wellbeing.Data.Services
{
    /// <summary>
    /// Keeps the activity packages logged by the hearing aids.
    /// </summary>
    public interface IFitbitPackageRepository
    {
        event EventHandler NewFitbitPackageReceived;

        Task<IEnumerable<FitbitPackage>> GetAll(TimeZoneInfo deviceTimeZone, DateTime? fromDateTime = null);

        Task SaveAll(IEnumerable<FitbitPackage> fitbitPackages);
    }
}
