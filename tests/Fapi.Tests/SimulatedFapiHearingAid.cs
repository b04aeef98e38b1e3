using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;
using FapiProtocol.Core.Contracts;
using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using SimulatedHearingAids;

namespace Fapi.Tests
{
    /// <summary>Test side of the FAPI seam: a hearing aid that sends FAPI frames to a simulated aid over its GATT characteristic.</summary>
    internal class SimulatedFapiHearingAid : IBasicHearingAid, IFapiDevice
    {
        public SimulatedFapiHearingAid(SimulatedBleDevice device)
        {
            Device = device;
        }

        public SimulatedBleDevice Device { get; }

        public Side Side => Device.IsLeft ? Side.Left : Side.Right;

        public Configuration Configuration => null;

        public async Task<IEnumerable<FapiContract>> GetFapiContractsAsync(CancellationToken ct)
        {
            var bytes = await Device.ReadAsync(SimulatedBleDevice.FapiService, SimulatedBleDevice.FapiContractsCharacteristic, ct);
            var contracts = new List<FapiContract>();
            for (var i = 0; i + 2 < bytes.Length; i += 3)
            {
                contracts.Add(new FapiContract { Id = bytes[i], Version = new Version(bytes[i + 1], bytes[i + 2]) });
            }

            return contracts;
        }

        public async Task WriteFapiDataAsync(FapiRequest request, CancellationToken ct)
        {
            var answer = new TaskCompletionSource<byte[]>(TaskCreationOptions.RunContinuationsAsynchronously);
            EventHandler<SimulatedNotification> onNotified = (s, n) =>
            {
                if (n.Characteristic == SimulatedBleDevice.FapiDataCharacteristic)
                {
                    answer.TrySetResult(n.Data);
                }
            };
            Device.Notified += onNotified;
            try
            {
                await Device.WriteAsync(SimulatedBleDevice.FapiService, SimulatedBleDevice.FapiDataCharacteristic, request.Serialize(), ct);
                request.SetResponse(await answer.Task.WaitAsync(TimeSpan.FromSeconds(5), ct));
            }
            finally
            {
                Device.Notified -= onNotified;
            }
        }
    }
}
