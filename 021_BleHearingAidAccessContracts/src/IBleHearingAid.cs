/*
 * Contract for one BLE hearing aid: its connection, bond state and side, connecting with a timeout
 * and retry count, and exchanging I2C frames.
 */
using System.Threading.Tasks;
using DORVINIX.SAT.FittingApps.FitAppBaseContracts;

namespace BleHearingAidAccess.Contracts
{
    public enum BondState
    {
        NotBonded,
        Bonded,
        Unknown
    }

    public interface IBleHearingAid
    {
        bool IsProgrammingServiceAvailable { get; }

        bool IsConnected { get; }
        BondState BondState { get; }
        Side Side { get; }

        Task<bool> Connect(int timeoutMs, int retries);

        /// <summary>
        /// The answer buffer is supplied by the caller rather than returned, and transceiveTimeout
        /// defaults to 0.
        /// </summary>
        Task I2CSendFrame(byte[] request, byte[] answer, int transceiveTimeout = 0);

        void StopProgrammingService();

        /// <summary>
        /// Subscribing and unsubscribing are separate void calls, so callers must pair them.
        /// </summary>
        void SubscribeToConnectionStateChanged();
        void UnsubscribeFromConnectionStateChanged();
    }
}
