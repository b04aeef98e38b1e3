using System;
using System.Threading.Tasks;
using BleWrapper.Core.Contracts;
using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using VideoCall.Core.Models;

namespace VideoCall.Core.Services
{
    public interface IVideoCallBleService
    {
        PairingType PairingType { get; }
        SideType SideType { get; }

        event Action<BleConnectionState, Side> BleConnectionStateChanged;
        event Action<HiBatteryLevel, Side> HiBatteryLevelChanged;

        void SetupVideoCallBleServices();
        void CleanUpVideoCallBleServices();
        Task<HiBatteryLevel> GetHiBatteryLevelAsync(Side side);
        BleConnectionState GetBleConnectionState(Side side);
    }
}
