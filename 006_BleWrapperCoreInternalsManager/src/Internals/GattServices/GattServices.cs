using System;

namespace BleWrapper.Core.Internals.GattServices.FapiService
{
    /// <summary>
    /// GATT service that carries FAPI requests and answers.
    /// </summary>
    internal static class FapiService
    {
        public static readonly Guid Service = Guid.Parse("7d74f4bd-c74a-4431-862c-cce884371592");
    }

    /// <summary>
    /// A serialized FAPI request is written here; the answer comes back as a notification.
    /// </summary>
    internal static class FapiData
    {
        public static readonly Guid Characteristic = Guid.Parse("c8f70447-21b2-45b8-87f8-bd49a13eff49");
    }

    /// <summary>
    /// The FAPI contracts (service id, major, minor) the hearing aid offers.
    /// </summary>
    internal static class FapiContracts
    {
        public static readonly Guid Characteristic = Guid.Parse("c8f7d8d1-21b2-45b8-87f8-bd49a13eff49");
    }

    /// <summary>
    /// Notified whenever the settings transaction counter of the hearing aid changes.
    /// </summary>
    internal static class TransactionCounter
    {
        public static readonly Guid Characteristic = Guid.Parse("c8f7c0c1-21b2-45b8-87f8-bd49a13eff49");
    }
}

namespace BleWrapper.Core.Internals.GattServices.ProgrammingService
{
    /// <summary>
    /// GATT service for the programming (request/answer frame) exchange.
    /// </summary>
    internal static class ProgrammingService
    {
        public static readonly Guid Service = Guid.Parse("0d35a3e6-b4b6-4b37-a6f9-6a9cb9b3f0a1");
    }

    internal static class ProgrammingData
    {
        public static readonly Guid Characteristic = Guid.Parse("c8f7b1a0-21b2-45b8-87f8-bd49a13eff49");
    }
}

namespace BleWrapper.Core.Internals.GattServices.HiService
{
    /// <summary>
    /// GATT service with the hearing aid's own characteristics.
    /// </summary>
    internal static class HiService
    {
        public static readonly Guid Service = Guid.Parse("8b82105d-0f0c-40bb-b422-3770fa72a864");
    }

    internal static class AdvanceControlCommand
    {
        public static readonly Guid Characteristic = Guid.Parse("c8f7adc0-21b2-45b8-87f8-bd49a13eff49");
    }

    internal static class BasicControlCommand
    {
        public static readonly Guid Characteristic = Guid.Parse("c8f7bc0c-21b2-45b8-87f8-bd49a13eff49");
    }

    /// <summary>
    /// Meta information of the active program. The hearing aid offers it under one of several
    /// identifiers, one per version; a lookup by <see cref="Characteristic"/> finds any of them.
    /// </summary>
    internal static class ActiveProgramInfo
    {
        public static readonly Guid Characteristic = Guid.Parse("8b8225e0-0f0c-40bb-b422-3770fa72a864");

        public static readonly Guid[] Versions =
        {
            Characteristic,
            Guid.Parse("c8f7fac0-21b2-45b8-87f8-bd49a13eff49"),
            Guid.Parse("c8f7a5ab-21b2-45b8-87f8-bd49a13eff49"),
            Guid.Parse("c8f79346-21b2-45b8-87f8-bd49a13eff49"),
            Guid.Parse("c8f7ac86-21b2-45b8-87f8-bd49a13eff49")
        };
    }

    internal static class ConfigurationFile
    {
        public static readonly Guid Characteristic = Guid.Parse("c8f7cf13-21b2-45b8-87f8-bd49a13eff49");
    }

    internal static class Fb4HData
    {
        public static readonly Guid Characteristic = Guid.Parse("c8f7fb4d-21b2-45b8-87f8-bd49a13eff49");
    }

    internal static class MotionInfo
    {
        public static readonly Guid Characteristic = Guid.Parse("c8f7e5a2-21b2-45b8-87f8-bd49a13eff49");
    }
}

namespace BleWrapper.Core.Internals.GattServices
{
    /// <summary>
    /// Standard Bluetooth SIG services the wrapper reads.
    /// </summary>
    internal static class DeviceInformationService
    {
        public static readonly Guid Service = Guid.Parse("0000180a-0000-1000-8000-00805f9b34fb");
        public static readonly Guid FirmwareRevision = Guid.Parse("00002a26-0000-1000-8000-00805f9b34fb");
    }

    internal static class BatteryService
    {
        public static readonly Guid Service = Guid.Parse("0000180f-0000-1000-8000-00805f9b34fb");
        public static readonly Guid BatteryLevel = Guid.Parse("00002a19-0000-1000-8000-00805f9b34fb");
    }
}
