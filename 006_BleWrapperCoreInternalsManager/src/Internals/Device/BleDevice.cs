using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BleWrapper.Core.Internals.Contracts;
using BleWrapper.Core.Internals.GattServices.HiService;
using BleWrapper.Core.Models;
using SimulatedHearingAids;

namespace BleWrapper.Core.Internals.Device
{
    /// <summary>
    /// GATT access to one hearing aid over the phone's Bluetooth (here: the simulated radio).
    /// Services are discovered once per connection and answered from that list afterwards.
    /// </summary>
    internal class BleDevice : IBleDevice
    {
        private readonly SimulatedBleDevice _device;
        private IReadOnlyList<Guid> _services = Array.Empty<Guid>();

        public event EventHandler<(Guid Characteristic, byte[] Data)> Notified;

        public event EventHandler<bool> ConnectionChanged;

        public BleDevice(SimulatedBleDevice device)
        {
            _device = device;
            _device.Notified += (sender, notification) => Notified?.Invoke(this, (notification.Characteristic, notification.Data));
            _device.ConnectionChanged += OnConnectionChanged;
        }

        public Guid Id => _device.Id;

        public string Name => _device.Name;

        public string Brand => _device.Brand;

        public bool IsLeft => _device.IsLeft;

        public bool IsConnected => _device.IsConnected;

        public bool IsBonded => _device.IsBonded;

        public async Task<bool> ConnectAsync(CancellationToken cancellationToken)
        {
            if (!_device.IsConnected && !await _device.ConnectAsync(cancellationToken))
            {
                return false;
            }

            _services = _device.GetServices();
            return true;
        }

        public Task<bool> BondAsync(CancellationToken cancellationToken)
        {
            return _device.IsBonded ? Task.FromResult(true) : _device.BondAsync(cancellationToken);
        }

        public bool HasServiceAsync(Guid service)
        {
            return _services.Contains(service);
        }

        public Task<bool> HasCharacteristicAsync(Guid service, params Guid[] characteristics)
        {
            return Task.FromResult(HasServiceAsync(service) && _device.GetCharacteristics(service).Any(characteristics.Contains));
        }

        public Task<IBleCharacteristic> GetCharacteristicAsync(Guid service, Guid characteristic)
        {
            ThrowIfNotConnected();
            var candidates = characteristic == ActiveProgramInfo.Characteristic ? ActiveProgramInfo.Versions : new[] { characteristic };
            var found = HasServiceAsync(service) ? _device.GetCharacteristics(service).FirstOrDefault(candidates.Contains) : Guid.Empty;
            if (found == Guid.Empty)
            {
                throw new BleWrapperException($"Characteristic {characteristic} not found on {_device.Name}.");
            }

            return Task.FromResult<IBleCharacteristic>(new BleCharacteristic(service, found));
        }

        public Task<byte[]> ReadAsync(Guid service, Guid characteristic, CancellationToken cancellationToken)
        {
            ThrowIfNotConnected();
            return _device.ReadAsync(service, characteristic, cancellationToken);
        }

        public Task WriteAsync(Guid service, Guid characteristic, byte[] data, CancellationToken cancellationToken)
        {
            ThrowIfNotConnected();
            return _device.WriteAsync(service, characteristic, data, cancellationToken);
        }

        private void ThrowIfNotConnected()
        {
            if (!_device.IsConnected)
            {
                throw new NotConnectedException($"{_device.Name} is not connected.");
            }
        }

        private void OnConnectionChanged(object sender, bool connected)
        {
            _services = connected ? _device.GetServices() : Array.Empty<Guid>();

            ConnectionChanged?.Invoke(this, connected);
        }

        private class BleCharacteristic : IBleCharacteristic
        {
            public BleCharacteristic(Guid service, Guid id)
            {
                Service = service;
                Id = id;
            }

            public Guid Service { get; }

            public Guid Id { get; }
        }
    }
}
