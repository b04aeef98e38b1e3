using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using BleWrapper.Core.Contracts;
using BleWrapper.Core.Internals.Contracts;
using BleWrapper.Core.Internals.Device;
using BleWrapper.Core.Models;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;
using FapiProtocol.Core.Contracts;
using Foundation.Core.BusinessLayer.DataStructures.Configuration;

namespace BleWrapper.Core.Internals.Manager.HearingSystem
{
    /// <summary>
    /// One hearing aid of a hearing system: its GATT device, link and bond state, and the FAPI
    /// access the HiCommand execution uses.
    /// </summary>
    internal class BleHearingAid : IBleHearingAidInternal
    {
        private readonly BleDevice _device;

        public event EventHandler<ConnectionState> ConnectionStateChanged;

        public BleHearingAid(BleDevice device, Side side)
        {
            _device = device;
            Side = side;
            _device.ConnectionChanged += (sender, connected) =>
                ConnectionStateChanged?.Invoke(this, connected ? ConnectionState.Connected : ConnectionState.Disconnected);
        }

        /// <summary>
        /// Set by the hearing system that owns this aid; FAPI data goes through its FAPI service
        /// manager.
        /// </summary>
        internal IBleHearingSystemInternal HearingSystem { get; set; }

        internal BleDevice Device => _device;

        public IBleDevice BleDevice => _device;

        public Side Side { get; }

        public Guid Guid => _device.Id;

        public string Name => _device.Name;

        /// <summary>
        /// Empty until the configuration was read from the hearing aid after selection.
        /// </summary>
        public Configuration Configuration { get; internal set; } = new Configuration();

        public ConnectionState ConnectionState => _device.IsConnected ? ConnectionState.Connected : ConnectionState.Disconnected;

        public BondState BondState => _device.IsBonded ? BondState.Bonded : BondState.None;

        public Task WriteFapiDataAsync(FapiRequest request, CancellationToken cancellationToken)
        {
            return HearingSystem.FapiServiceManager.WriteFapiDataAsync(Side, request, cancellationToken);
        }

        public Task<IEnumerable<FapiContract>> GetFapiContractsAsync(CancellationToken cancellationToken)
        {
            return HearingSystem.FapiServiceManager.GetFapiContractsAsync(Side, cancellationToken);
        }

        public override string ToString()
        {
            return $"{Name} [{Side}]";
        }
    }
}
