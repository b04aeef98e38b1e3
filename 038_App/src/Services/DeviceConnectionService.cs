using System.Threading;
using System.Threading.Tasks;
using BleWrapper.Core.Contracts;
using BleWrapper.Core.Models;
using Component.Contracts;
using Component.Contracts.Models;

namespace HearingApp.Services
{
    /// <summary>The selected hearing system's firmware, read from its master side.</summary>
    public class DeviceConnectionService : IDeviceConnectionService
    {
        private readonly IBleWrapper _bleWrapper;

        public DeviceConnectionService(IBleWrapper bleWrapper)
        {
            _bleWrapper = bleWrapper;
        }

        public async Task<DeviceInformation> GetDeviceInformation()
        {
            var hearingSystem = _bleWrapper.SelectedHearingSystem;
            if (hearingSystem == null || hearingSystem.ConnectionState != ConnectionState.Connected)
            {
                return new DeviceInformation();
            }

            var firmware = await hearingSystem.FirmwareVersionManager.GetFirmwareVersionAsync(hearingSystem.MasterSide, CancellationToken.None);
            return new DeviceInformation { HiFirmware = firmware?.ToString() };
        }
    }
}
