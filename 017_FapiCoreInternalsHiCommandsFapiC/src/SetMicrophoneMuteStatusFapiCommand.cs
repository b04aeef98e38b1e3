/*
 * Mutes or unmutes the microphone as a permanent setting through the SignalRouting service and
 * returns the error code of whichever command was sent. The contract version is read once in the
 * constructor; 4.1 uses the 4.1 classes and any other version uses the 8.0 classes.
 */
using System;
using Fapi.Core.Contracts;
using Foundation.Core.BusinessLayer.DataStructures.FapiServiceStructure;
using FapiAccessLayer;
using FapiAccessLayer.ProductFapiService.SignalRouting;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;

namespace Fapi.Core.Internals.HiCommands.FapiCommandImplementations
{
    internal class SetMicrophoneMuteStatusFapiCommand : FapiHiCommandBase
    {
        private readonly bool _muteState;
        /// <summary>
        /// Captured at construction so both methods choose the same service version.
        /// </summary>
        private readonly Version _signalRoutingContractVersion;

        public SetMicrophoneMuteStatusFapiCommand(bool muteState, IUnknownStepCallback unknownStepCallback) : base(unknownStepCallback)
        {
            _muteState = muteState;
            _signalRoutingContractVersion = FapiRepository.GetContractVersion(Service.Id);
        }

        protected override FapiRequest InitFapiRequest()
        {
            if (_signalRoutingContractVersion.Equals(new Version(4, 1)))
            {
                var communication =
                    CreateFapiCommunication()
                    .AsPermanentSetting()
                    .SelectService<Communication_4_1>();
                // The Send call's return value is not used; the request is serialized from the
                // communication object selected above, so the command has to be recorded on that
                // object.
                if (_muteState)
                {
                    communication
                    .SendMuteMicrophoneCommand();
                }
                else
                {
                    communication
                    .SendUnmuteMicrophoneCommand();
                }
                return communication.SerializeFapiCommunicationRequest();
            }
            // Every version other than 4.1, older or newer, takes the 8.0 service.
            var comm =
                CreateFapiCommunication()
                .AsPermanentSetting()
                .SelectService<Communication_8_0>();
            if (_muteState)
            {
                comm
                .SendMuteMicrophoneCommand();
            }
            else
            {
                comm
                .SendUnmuteMicrophoneCommand();
            }
            return comm.SerializeFapiCommunicationRequest();
        }

        public override object Deserialize()
        {
            if (_signalRoutingContractVersion.Equals(new Version(4, 1)))
            {
                SettingViewer_4_1 viewer = GetFapiSettingsViewer()
                    .SelectService<SettingViewer_4_1>();
                // Picks MuteMicrophone or UnmuteMicrophone by the same flag that chose the
                // command, e.g. true reads MuteMicrophone's error code; a missing code yields its
                // type's default.
                return _muteState ? viewer.MuteMicrophone.ErrorCode.GetValueOrDefault() :
                    viewer.UnmuteMicrophone.ErrorCode.GetValueOrDefault();
            }
            SettingViewer_8_0 viewer8 = GetFapiSettingsViewer()
                .SelectService<SettingViewer_8_0>();
            return _muteState ? viewer8.MuteMicrophone.ErrorCode.GetValueOrDefault() :
                viewer8.UnmuteMicrophone.ErrorCode.GetValueOrDefault();
        }
    }
}
