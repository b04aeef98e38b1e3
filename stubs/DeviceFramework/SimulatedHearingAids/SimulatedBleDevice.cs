// Stand-in device: one simulated hearing aid as the phone's Bluetooth sees it (advertising,
// connection, bonding, GATT services and characteristics). What is written is kept and read back;
// the FAPI and programming characteristics answer written frames through notifications.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace SimulatedHearingAids
{
    public class SimulatedNotification
    {
        public Guid Service { get; set; }

        public Guid Characteristic { get; set; }

        public byte[] Data { get; set; }
    }

    public class SimulatedBleDevice
    {
        public static readonly Guid DeviceInformationService = Guid.Parse("0000180a-0000-1000-8000-00805f9b34fb");
        public static readonly Guid FirmwareRevisionCharacteristic = Guid.Parse("00002a26-0000-1000-8000-00805f9b34fb");
        public static readonly Guid BatteryService = Guid.Parse("0000180f-0000-1000-8000-00805f9b34fb");
        public static readonly Guid BatteryLevelCharacteristic = Guid.Parse("00002a19-0000-1000-8000-00805f9b34fb");
        public static readonly Guid FapiService = Guid.Parse("7d74f4bd-c74a-4431-862c-cce884371592");
        public static readonly Guid FapiDataCharacteristic = Guid.Parse("c8f70447-21b2-45b8-87f8-bd49a13eff49");
        public static readonly Guid FapiContractsCharacteristic = Guid.Parse("c8f7d8d1-21b2-45b8-87f8-bd49a13eff49");
        public static readonly Guid ProgrammingService = Guid.Parse("0d35a3e6-b4b6-4b37-a6f9-6a9cb9b3f0a1");
        public static readonly Guid ProgrammingDataCharacteristic = Guid.Parse("c8f7b1a0-21b2-45b8-87f8-bd49a13eff49");
        public static readonly Guid HiService = Guid.Parse("8b82105d-0f0c-40bb-b422-3770fa72a864");
        public static readonly Guid ActiveProgramInfoCharacteristic = Guid.Parse("c8f7ac86-21b2-45b8-87f8-bd49a13eff49");
        public static readonly Guid MotionInformationCharacteristic = Guid.Parse("c8f7e5a2-21b2-45b8-87f8-bd49a13eff49");
        public static readonly Guid ConfigurationFileCharacteristic = Guid.Parse("c8f7cf13-21b2-45b8-87f8-bd49a13eff49");
        public static readonly Guid Fb4HDataCharacteristic = Guid.Parse("c8f7fb4d-21b2-45b8-87f8-bd49a13eff49");

        private readonly object _lock = new object();
        private readonly Dictionary<Guid, Dictionary<Guid, byte[]>> _gatt = new Dictionary<Guid, Dictionary<Guid, byte[]>>();
        private readonly Dictionary<(Guid, Guid), Func<byte[], byte[]>> _responders = new Dictionary<(Guid, Guid), Func<byte[], byte[]>>();
        private bool _isConnected;

        public SimulatedBleDevice(string systemId, bool isLeft)
        {
            Id = Guid.NewGuid();
            SystemId = systemId;
            IsLeft = isLeft;
            Name = isLeft ? "HA Left" : "HA Right";
            Brand = "Sim";
            IsPoweredOn = true;
            Fapi = new SimulatedFapiDevice(isLeft);
            Fapi.ActiveProgramInfoChanged += OnActiveProgramInfoChanged;

            Seed(DeviceInformationService, FirmwareRevisionCharacteristic, Encoding.UTF8.GetBytes("2.1.0"));
            Seed(BatteryService, BatteryLevelCharacteristic, new byte[] { 80 });
            Seed(FapiService, FapiDataCharacteristic, new byte[0]);
            Seed(FapiService, FapiContractsCharacteristic, ContractBytes());
            Seed(ProgrammingService, ProgrammingDataCharacteristic, new byte[0]);
            Seed(HiService, ActiveProgramInfoCharacteristic, new byte[] { 0, 0, 0, 0, 0, 0 });
            Seed(HiService, MotionInformationCharacteristic, new byte[] { 0 });
            Seed(HiService, ConfigurationFileCharacteristic, new byte[0]);
            Seed(HiService, Fb4HDataCharacteristic, new byte[0]);

            _responders[(FapiService, FapiDataCharacteristic)] = Fapi.Process;
            _responders[(ProgrammingService, ProgrammingDataCharacteristic)] = frame => frame;
        }

        public Guid Id { get; }

        public string Name { get; }

        public string SystemId { get; }

        public bool IsLeft { get; }

        public string Brand { get; }

        /// <summary>A powered aid advertises and can be connected.</summary>
        public bool IsPoweredOn { get; set; }

        public bool IsConnected
        {
            get { lock (_lock) { return _isConnected; } }
        }

        public bool IsBonded { get; set; }

        /// <summary>The FAPI side of the aid (settings, contract versions).</summary>
        public SimulatedFapiDevice Fapi { get; }

        public event EventHandler<bool> ConnectionChanged;

        public event EventHandler<SimulatedNotification> Notified;

        public Task<bool> ConnectAsync(CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();
            if (!IsPoweredOn || !SimulatedBleRadio.BluetoothOn)
            {
                return Task.FromResult(false);
            }

            SetConnected(true);
            return Task.FromResult(true);
        }

        public void Disconnect() => SetConnected(false);

        public Task<bool> BondAsync(CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();
            if (!IsConnected)
            {
                return Task.FromResult(false);
            }

            IsBonded = true;
            return Task.FromResult(true);
        }

        public IReadOnlyList<Guid> GetServices()
        {
            lock (_lock)
            {
                return _gatt.Keys.ToList();
            }
        }

        public IReadOnlyList<Guid> GetCharacteristics(Guid service)
        {
            lock (_lock)
            {
                return _gatt.TryGetValue(service, out var characteristics) ? characteristics.Keys.ToList() : new List<Guid>();
            }
        }

        public Task<byte[]> ReadAsync(Guid service, Guid characteristic, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();
            lock (_lock)
            {
                EnsureConnected();
                return Task.FromResult((byte[])Characteristic(service, characteristic).Clone());
            }
        }

        public Task WriteAsync(Guid service, Guid characteristic, byte[] data, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();
            Func<byte[], byte[]> responder;
            lock (_lock)
            {
                EnsureConnected();
                Characteristic(service, characteristic);
                _gatt[service][characteristic] = (byte[])data.Clone();
                _responders.TryGetValue((service, characteristic), out responder);
            }

            if (responder != null)
            {
                var frame = (byte[])data.Clone();
                Task.Run(() =>
                {
                    byte[] answer;
                    try
                    {
                        answer = responder(frame);
                    }
                    catch (FormatException)
                    {
                        // A frame the aid cannot parse gets no answer.
                        return;
                    }

                    if (IsConnected)
                    {
                        Notified?.Invoke(this, new SimulatedNotification { Service = service, Characteristic = characteristic, Data = answer });
                    }
                });
            }

            return Task.CompletedTask;
        }

        /// <summary>A change made on the device itself (e.g. a program switch on the aid).</summary>
        public void SetValue(Guid service, Guid characteristic, byte[] value, bool notify)
        {
            lock (_lock)
            {
                Seed(service, characteristic, (byte[])value.Clone());
            }

            if (notify && IsConnected)
            {
                Notified?.Invoke(this, new SimulatedNotification { Service = service, Characteristic = characteristic, Data = (byte[])value.Clone() });
            }
        }

        private void OnActiveProgramInfoChanged(object sender, (int Field, byte Value) change)
        {
            byte[] info;
            lock (_lock)
            {
                info = (byte[])_gatt[HiService][ActiveProgramInfoCharacteristic].Clone();
            }

            if (info.Length <= change.Field)
            {
                Array.Resize(ref info, change.Field + 1);
            }

            info[change.Field] = change.Value;
            SetValue(HiService, ActiveProgramInfoCharacteristic, info, notify: true);
        }

        private void SetConnected(bool connected)
        {
            lock (_lock)
            {
                if (_isConnected == connected)
                {
                    return;
                }

                _isConnected = connected;
            }

            ConnectionChanged?.Invoke(this, connected);
        }

        private void EnsureConnected()
        {
            if (!_isConnected)
            {
                throw new InvalidOperationException($"{Name} is not connected.");
            }
        }

        private byte[] Characteristic(Guid service, Guid characteristic)
        {
            if (!_gatt.TryGetValue(service, out var characteristics) || !characteristics.TryGetValue(characteristic, out var value))
            {
                throw new InvalidOperationException($"{Name} has no characteristic {characteristic} in service {service}.");
            }

            return value;
        }

        private void Seed(Guid service, Guid characteristic, byte[] value)
        {
            if (!_gatt.TryGetValue(service, out var characteristics))
            {
                characteristics = new Dictionary<Guid, byte[]>();
                _gatt[service] = characteristics;
            }

            characteristics[characteristic] = value;
        }

        private byte[] ContractBytes()
        {
            return Fapi.Contracts.SelectMany(c => new[] { (byte)c.Key, (byte)c.Value.Major, (byte)c.Value.Minor }).ToArray();
        }
    }
}
