using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BleWrapper.Core.Contracts;
using BleWrapper.Core.Extensions;
using BleWrapper.Core.Internals.Contracts;
using BleWrapper.Core.Internals.Device;
using BleWrapper.Core.Models;
using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.BusinessLayer.Logger;
using SimulatedHearingAids;
using static Foundation.Core.BusinessLayer.Logger.LogChannels;

namespace BleWrapper.Core.Internals.Manager.HearingSystem
{
    /// <summary>
    /// The phone's Bluetooth as the app sees it: scans for hearing aids, groups them into hearing
    /// systems and keeps the one the user selected.
    /// </summary>
    internal class BleWrapperService : IBleWrapper, IBleDiscovery
    {
        private readonly IActiveProgramInfoProtocol _activeProgramInfoProtocol;
        private readonly IFapiCommandProtocol _fapiCommandProtocol;
        private readonly IAdvancedCommandProtocol _advancedCommandProtocol;
        private readonly Dictionary<string, BleHearingSystem> _hearingSystems = new Dictionary<string, BleHearingSystem>();
        private readonly Dictionary<Guid, BleDevice> _devices = new Dictionary<Guid, BleDevice>();
        private readonly object _lock = new object();
        private IBleHearingSystem _selectedHearingSystem;

        public event EventHandler SelectedHearingSystemChanged;

        public BleWrapperService(IActiveProgramInfoProtocol activeProgramInfoProtocol, IFapiCommandProtocol fapiCommandProtocol,
            IAdvancedCommandProtocol advancedCommandProtocol)
        {
            _activeProgramInfoProtocol = activeProgramInfoProtocol;
            _fapiCommandProtocol = fapiCommandProtocol;
            _advancedCommandProtocol = advancedCommandProtocol;
        }

        public bool BluetoothAvailable => SimulatedBleRadio.BluetoothAvailable;

        public bool BluetoothIsOn => SimulatedBleRadio.BluetoothOn;

        public IBleHearingSystem SelectedHearingSystem
        {
            get => _selectedHearingSystem;
            private set
            {
                _selectedHearingSystem = value;
                SelectedHearingSystemChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public async Task DiscoverHearingSystemsAsync(Action<IDiscoveryResult> onDiscovered, CancellationToken cancellationToken)
        {
            if (!BluetoothIsOn)
            {
                throw new BleWrapperException("Bluetooth is off.");
            }

            var found = new List<SimulatedBleDevice>();
            await SimulatedBleRadio.ScanAsync(device =>
            {
                Log.Message($"Found {device.Name}.", device.SystemId, Ble);
                found.Add(device);
                onDiscovered(new DiscoveryResult(device.SystemId, GetOrAddHearingSystem(device, found)));
            }, cancellationToken);
        }

        public async Task SelectAsync(IBleHearingSystem hearingSystem, CancellationToken cancellationToken)
        {
            var system = (BleHearingSystem)hearingSystem;
            foreach (var hearingAid in system.HearingAidsInternal)
            {
                if (!await hearingAid.Device.ConnectAsync(cancellationToken))
                {
                    throw new BleWrapperException($"Cannot connect {system.ToString(hearingAid.Side)}.");
                }

                if (!await hearingAid.Device.BondAsync(cancellationToken))
                {
                    throw new BleWrapperException($"Cannot bond {system.ToString(hearingAid.Side)}.");
                }

                Log.Message("Connected and bonded.", system.ToString(hearingAid.Side), Ble);
                system.ConfigurationManagerInternal.ReadConfigurationAsync(hearingAid.Side, CancellationToken.None).AsFireAndForget();
            }

            SelectedHearingSystem = system;
        }

        /// <summary>
        /// Hearing aids that advertise the same system id form one hearing system. The system is
        /// built again when another aid of it shows up, so it always holds every aid seen; its
        /// discovery result stays equal to the earlier one.
        /// </summary>
        private BleHearingSystem GetOrAddHearingSystem(SimulatedBleDevice device, IEnumerable<SimulatedBleDevice> found)
        {
            lock (_lock)
            {
                var members = found.Where(d => d.SystemId == device.SystemId).ToList();
                if (_hearingSystems.TryGetValue(device.SystemId, out var known) &&
                    members.All(d => known.HearingAidsInternal.Any(aid => aid.Guid == d.Id)))
                {
                    return known;
                }

                var aids = members.Select(d =>
                {
                    if (!_devices.TryGetValue(d.Id, out var bleDevice))
                    {
                        bleDevice = _devices[d.Id] = new BleDevice(d);
                    }

                    return new BleHearingAid(bleDevice, d.IsLeft ? Side.Left : Side.Right);
                }).ToList();
                var hearingSystem = new BleHearingSystem(string.Join(" / ", members.Select(d => d.Name)), aids, _activeProgramInfoProtocol, _fapiCommandProtocol, _advancedCommandProtocol);
                _hearingSystems[device.SystemId] = hearingSystem;
                return hearingSystem;
            }
        }

        /// <summary>
        /// Equal for the same hearing system id, so a repeated report replaces the earlier one.
        /// </summary>
        private class DiscoveryResult : IDiscoveryResult
        {
            private readonly string _systemId;

            public DiscoveryResult(string systemId, IBleHearingSystem hearingSystem)
            {
                _systemId = systemId;
                HearingSystem = hearingSystem;
            }

            public bool IsEmpty => !HearingSystem.HearingAids.Any();

            public IBleHearingSystem HearingSystem { get; }

            public override bool Equals(object obj) => obj is DiscoveryResult other && other._systemId == _systemId;

            public override int GetHashCode() => _systemId.GetHashCode();

            public override string ToString() => HearingSystem.ToString();
        }
    }
}
