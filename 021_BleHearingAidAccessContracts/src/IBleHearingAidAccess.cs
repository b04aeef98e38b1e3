/*
 * Contract for reaching the left and right hearing aids, reporting BLE availability, the monaural
 * or binaural setup and the host OS.
 */
using System;

namespace BleHearingAidAccess.Contracts
{
    public enum AppOperatingSystem
    {
        Android,
        iOS
    }

    public interface IBleHearingAidAccess
    {
        void Initialize();

        IBleHearingAid Left { get; }
        IBleHearingAid Right { get; }

        bool IsBleAvailable { get; }

        bool IsBleEnabled { get; }

        /// <summary>
        /// These three flags are independent properties, and the interface does not relate them.
        /// </summary>
        bool IsMonauralLeft { get; }
        bool IsMonauralRight { get; }
        bool IsBinaural { get; }

        AppOperatingSystem OperatingSystem { get; }
        Version OperatingSystemVersion { get; }

        void Cleanup();
    }
}
