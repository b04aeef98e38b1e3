// Stand-in for the phone's Bluetooth radio with one simulated pair of hearing aids in range.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace SimulatedHearingAids
{
    public static class SimulatedBleRadio
    {
        private static readonly object Lock = new object();
        private static List<SimulatedBleDevice> _devices;

        public static bool BluetoothAvailable { get; set; } = true;

        public static bool BluetoothOn { get; set; } = true;

        /// <summary>The simulated pair (left, right), created on first use.</summary>
        public static IReadOnlyList<SimulatedBleDevice> Devices
        {
            get
            {
                lock (Lock)
                {
                    return _devices ??= CreatePair();
                }
            }
        }

        /// <summary>A fresh pair (nothing written, not bonded, not connected).</summary>
        public static void Reset()
        {
            lock (Lock)
            {
                foreach (var device in _devices ?? new List<SimulatedBleDevice>())
                {
                    device.Disconnect();
                }

                _devices = CreatePair();
                BluetoothAvailable = true;
                BluetoothOn = true;
            }
        }

        public static Task ScanAsync(Action<SimulatedBleDevice> found, CancellationToken cancellationToken)
        {
            if (!BluetoothAvailable || !BluetoothOn)
            {
                throw new InvalidOperationException("Bluetooth is off.");
            }

            foreach (var device in Devices)
            {
                cancellationToken.ThrowIfCancellationRequested();
                if (device.IsPoweredOn)
                {
                    found(device);
                }
            }

            return Task.CompletedTask;
        }

        private static List<SimulatedBleDevice> CreatePair()
        {
            var systemId = Guid.NewGuid().ToString("N");
            return new List<SimulatedBleDevice>
            {
                new SimulatedBleDevice(systemId, isLeft: true),
                new SimulatedBleDevice(systemId, isLeft: false)
            };
        }
    }
}
