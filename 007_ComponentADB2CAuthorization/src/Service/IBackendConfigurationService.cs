/*
 * Contract for a brand's list of backend configurations; both brand classes here return completed
 * tasks.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Component.ADB2CAuthorization.Model;

namespace Component.ADB2CAuthorization.Service
{
    public interface IBackendConfigurationService
    {
        Task<IEnumerable<BackendConfiguration>> GetConfigs();
    }

}
