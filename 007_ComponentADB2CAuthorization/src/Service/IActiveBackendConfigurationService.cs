/*
 * Contract for reading and setting which BackendConfiguration is active; both operations are
 * asynchronous.
 */
using System.Threading.Tasks;
using Component.ADB2CAuthorization.Model;

namespace Component.ADB2CAuthorization.Service
{
    public interface IActiveBackendConfigurationService
    {
        Task<BackendConfiguration> GetActiveBackendConfiguration();
        Task SetBackendConfigurationActive(BackendConfiguration backendConfiguration);
    }
}
