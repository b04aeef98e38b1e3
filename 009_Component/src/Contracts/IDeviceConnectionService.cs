using System.Threading.Tasks;
using Component.Contracts.Models;

namespace Component.Contracts
{
    public interface IDeviceConnectionService
    {
        /// <summary>
        /// Information of the connected hearing system.
        /// </summary>
        Task<DeviceInformation> GetDeviceInformation();
    }
}
