using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using BleWrapper.Core.Contracts;
using BleWrapper.Core.Internals.Manager.ConfigurationManager;
using BleWrapper.Core.Internals.Manager.MaskModeManager;
using BleWrapper.Core.Models;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;
using FapiProtocol.Core.Contracts;
using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.Models;

namespace BleWrapper.Core.Internals.Contracts
{
    /// <summary>
    /// The hearing system as the wrapper's own managers see it.
    /// </summary>
    internal interface IBleHearingSystemInternal : IBleHearingSystem
    {
        IBleHearingAidInternal GetHearingAidInternal(Side side);

        IActiveProgramInfoManager ActiveProgramInfoManager { get; }

        IFapiServiceManager FapiServiceManager { get; }

        ISlnfManager SlnfManager { get; }

        IBleProtocolsManagerInternal ProtocolsManagerInternal { get; }

        IConfigurationManagerInternal ConfigurationManagerInternal { get; }
    }

    /// <summary>
    /// One hearing aid with its GATT device. It is also the FAPI device the HiCommand execution
    /// talks to.
    /// </summary>
    internal interface IBleHearingAidInternal : IBleHearingAid, IFapiDevice
    {
        IBleDevice BleDevice { get; }
    }

    /// <summary>
    /// The GATT connection to one hearing aid: where the wrapper meets the phone's Bluetooth.
    /// </summary>
    internal interface IBleDevice
    {
        bool IsConnected { get; }

        /// <summary>
        /// Answers from the services discovered when the device connected.
        /// </summary>
        bool HasServiceAsync(Guid service);

        /// <summary>
        /// True if the service holds any of the given characteristics.
        /// </summary>
        Task<bool> HasCharacteristicAsync(Guid service, params Guid[] characteristics);

        /// <summary>
        /// The characteristic as the device offers it; a versioned characteristic is found under
        /// any of its versions.
        /// </summary>
        Task<IBleCharacteristic> GetCharacteristicAsync(Guid service, Guid characteristic);

        Task<byte[]> ReadAsync(Guid service, Guid characteristic, CancellationToken cancellationToken);

        Task WriteAsync(Guid service, Guid characteristic, byte[] data, CancellationToken cancellationToken);

        /// <summary>
        /// Every notification of the device: characteristic id and value.
        /// </summary>
        event EventHandler<(Guid Characteristic, byte[] Data)> Notified;
    }

    internal interface IBleCharacteristic
    {
        Guid Service { get; }

        Guid Id { get; }
    }

    internal interface IActiveProgramInfoManager
    {
        event EventHandler<CharacteristicEventArgs> ActiveProgramInfoChanged;

        Task<bool> InitializeAsync(object requester, Side side, CancellationToken cancellationToken);

        CharacteristicEventArgs GetActiveProgramInfo(Side side);
    }

    internal interface IFapiServiceManager
    {
        event EventHandler<CrcArgs> TransactionCounterChanged;

        Task<IEnumerable<FapiContract>> GetFapiContractsAsync(Side side, CancellationToken cancellationToken);

        Task WriteFapiDataAsync(Side side, FapiRequest request, CancellationToken cancellationToken);
    }

    internal interface ISlnfManager
    {
        event EventHandler<SlnfChangedArgs> SlnfInfoChanged;
    }

    internal enum ProtocolState
    {
        NotTested,
        Supported,
        NotSupported
    }

    internal interface IBleProtocolsManagerInternal
    {
        bool SupportsFapiProtocol(Side side);

        bool SupportsProgrammingService(Side side);

        Task<bool> SupportsAdvancedControlProtocol(Side side);

        Task<bool> SupportsBasicControlProtocol(Side side);

        Task<bool> SupportsConfigFileProtocol(Side side);

        Task<bool> SupportsFitBitProtocol(Side side);

        Task<Version> GetActiveProgramInfoVersion(Side side);
    }

    /// <summary>
    /// Decodes the active program info characteristic. Throws
    /// <see cref="ActiveProgramInfoVersionDoesNotSupportException"/> when the version does not
    /// carry the value asked for.
    /// </summary>
    internal interface IActiveProgramInfoProtocol
    {
        ProgramId ToProgramId(Guid id, byte[] data);

        AudioShoeState ToAudioShoeDetected(Guid id, byte[] data);

        BabyBoomer ToBabyBoomerState(Guid id, byte[] data);

        IntelliZoomPosition ToIntelliZoomState(Guid id, byte[] data);

        MaskMode ToMaskModeState(Guid id, byte[] data);

        SlnfInfo ToSlnfInfo(Guid id, byte[] data);
    }

    internal interface IAdvancedCommandProtocol
    {
        Task<bool> WriteIntelliZoomAsync(IntelliZoomPosition intelliZoomPosition, IBleHearingSystemInternal hearingSystem, Side side, CancellationToken cancellationToken);
    }
}

namespace BleWrapper.Core.Internals.Manager.ConfigurationManager
{
    using System.Threading;
    using System.Threading.Tasks;
    using Foundation.Core.BusinessLayer.DataStructures.Configuration;

    internal interface IConfigurationManagerInternal
    {
        Task<Configuration> ReadConfigurationAsync(Side side, CancellationToken cancellationToken);
    }
}
