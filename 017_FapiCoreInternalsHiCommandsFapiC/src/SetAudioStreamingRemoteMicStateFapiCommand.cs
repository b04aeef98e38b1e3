/*
 * Sends the command that switches remote microphone streaming on or off through the aux-mode
 * service, then returns the error code reported for it. The contract version is read once at
 * construction. A major version of 3 selects the 3.0 communication and viewer types, and any other
 * major version selects 4.0, both when sending and when reading.
 */
using System;
using FapiAccessLayer;
using FapiAccessLayer.ProductFapiService.AuxMode;
using FapiAccessLayer.ProductFapiConfiguration.AuxMode;
using Foundation.Core.BusinessLayer.DataStructures.FapiServiceStructure;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;

namespace Fapi.Core.Internals.HiCommands.FapiCommandImplementations
{
    /// <summary>
    /// Implements the transmit remote command which is the basis for controlling the remote mic.
    /// </summary>
    internal class SetAudioStreamingRemoteMicStateFapiCommand : Contracts.FapiHiCommandBase
    {
        private readonly bool _remoteMicState;
        /// <summary>
        /// Both methods branch on this one stored value, so the sending and reading branches always
        /// match.
        /// </summary>
        private readonly Version _auxModeContractVersion;

        public SetAudioStreamingRemoteMicStateFapiCommand(bool remoteMicState, IUnknownStepCallback unknownStepCallback)
            : base(unknownStepCallback)
        {
            _remoteMicState = remoteMicState;
            _auxModeContractVersion = FapiRepository.GetContractVersion(FapiAccessLayer.ProductFapiService.AuxMode.Service.Id);
        }

        protected override FapiRequest InitFapiRequest()
        {
            // Only the major part is compared, so 3.0, 3.1 and any other 3.x all use the 3.0
            // types, while a major of 2 or 5 falls to 4.0.
            if (_auxModeContractVersion.Major == 3)
            {
                // The bool becomes an OnOffStep through an explicit cast, and the command is
                // wrapped as a permanent setting.
                return ((FapiCommunication)CreateFapiCommunication()
                .AsPermanentSetting()
                .SelectService<Communication_3_0>()
                .SendAudioStreamingRemoteMicEnableCommand((OnOffStep)_remoteMicState)).SerializeFapiCommunicationRequest();
            }
            return ((FapiCommunication)CreateFapiCommunication()
                .AsPermanentSetting()
                .SelectService<Communication_4_0>()
                .SendAudioStreamingRemoteMicEnableCommand((OnOffStep)_remoteMicState)).SerializeFapiCommunicationRequest();
        }

        public override object Deserialize()
        {
            if (_auxModeContractVersion.Major == 3)
            {
                // A missing error code is returned as 0, so callers always receive a boxed int,
                // and a missing code reads the same as 0.
                return GetFapiSettingsViewer()
                .SelectService<SettingViewer_3_0>()
                .AudioStreamingRemoteMicEnable.ErrorCode ?? 0;
            }
            return GetFapiSettingsViewer()
                .SelectService<SettingViewer_4_0>()
                .AudioStreamingRemoteMicEnable.ErrorCode ?? 0;
        }
    }
}
