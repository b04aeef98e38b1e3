using System;
using System.Threading;
using System.Threading.Tasks;

namespace BleWrapper.Core.Contracts
{
    /// <summary>
    /// Entry point of the BLE layer: the phone's Bluetooth state and the hearing system the user
    /// selected.
    /// </summary>
    public interface IBleWrapper
    {
        bool BluetoothAvailable { get; }

        bool BluetoothIsOn { get; }

        /// <summary>
        /// Null until a hearing system was selected through <see cref="IBleDiscovery.SelectAsync"/>.
        /// </summary>
        IBleHearingSystem SelectedHearingSystem { get; }

        event EventHandler SelectedHearingSystemChanged;
    }

    /// <summary>
    /// Scans for hearing systems and selects (connects and bonds) one of them.
    /// </summary>
    public interface IBleDiscovery
    {
        /// <summary>
        /// Reports every hearing system found, grouped from the hearing aids that advertise, until
        /// the scan ends or the token is cancelled.
        /// </summary>
        Task DiscoverHearingSystemsAsync(Action<IDiscoveryResult> onDiscovered, CancellationToken cancellationToken);

        /// <summary>
        /// Connects and bonds every hearing aid of the system and makes it the selected one.
        /// </summary>
        Task SelectAsync(IBleHearingSystem hearingSystem, CancellationToken cancellationToken);
    }

    /// <summary>
    /// One scan result. Two results for the same hearing system are equal.
    /// </summary>
    public interface IDiscoveryResult
    {
        /// <summary>
        /// True when no hearing aid of the system advertises any more.
        /// </summary>
        bool IsEmpty { get; }

        IBleHearingSystem HearingSystem { get; }
    }

    /// <summary>
    /// Connection state as the video call and other consumers see it.
    /// </summary>
    public enum BleConnectionState
    {
        Unknown,
        Disconnected,
        Connected
    }
}
