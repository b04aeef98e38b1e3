/*
 * Sends a mute or unmute command to the receiver through the signal-routing service and returns
 * that command's error code. The contract version is fetched once in the constructor. Both the
 * request and the response use the 4.1 types when the version equals 4.1, and the 8.0 types for
 * every other version. Within each version, the mute flag picks which command is sent and which
 * result is read.
 */
using System;
using Fapi.Core.Contracts;
using FapiAccessLayer;
using FapiAccessLayer.ProductFapiService.SignalRouting;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;
using Foundation.Core.BusinessLayer.DataStructures.FapiServiceStructure;

namespace Fapi.Core.Internals.HiCommands.FapiCommandImplementations
{
    internal class SetReceiverMuteStateFapiCommand : FapiHiCommandBase
    {
        /// <summary>
        /// True sends the mute command and reads the mute result. False does the same for unmute.
        /// </summary>
        private readonly bool _muteState;
        /// <summary>
        /// Stored once so that InitFapiRequest and Deserialize always choose the same service
        /// revision.
        /// </summary>
        private readonly Version _signalRoutingContractVersion;

        public SetReceiverMuteStateFapiCommand(bool mute, IUnknownStepCallback unknownStepCallback) : base(unknownStepCallback)
        {
            _muteState = mute;
            _signalRoutingContractVersion = FapiRepository.GetContractVersion(Service.Id);
        }

        protected override FapiRequest InitFapiRequest()
        {
            // Version.Equals matches only an exact two-part 4.1. Everything else, including
            // versions between 4.1 and 8.0, goes to the 8.0 request.
            if (_signalRoutingContractVersion.Equals(new Version(4, 1)))
            {
                return SignalRouting_4_1_Request();
            }
            else
            {
                return SignalRouting_AlternativeVersion_Request();
            }
        }

        private FapiRequest SignalRouting_4_1_Request()
        {
            Communication_4_1 communication = CreateFapiCommunication()
                .AsPermanentSetting()
                .SelectService<Communication_4_1>();

            if (_muteState)
            {
                // Exactly one of the two commands is added to each request.
                communication.SendMuteReceiverCommand();
            }
            else
            {
                communication.SendUnmuteReceiverCommand();
            }

            return communication.SerializeFapiCommunicationRequest();
        }
        
        private FapiRequest SignalRouting_AlternativeVersion_Request()
        {
            Communication_8_0 communication = CreateFapiCommunication()
                .AsPermanentSetting()
                .SelectService<Communication_8_0>();

            if (_muteState)
            {
                communication.SendMuteReceiverCommand();
            }
            else
            {
                communication.SendUnmuteReceiverCommand();
            }

            return communication.SerializeFapiCommunicationRequest();
        }
        

        public override object Deserialize()
        {
            // Same version test as InitFapiRequest, so the viewer type matches the communication
            // type used for the request.
            if (_signalRoutingContractVersion.Equals(new System.Version(4, 1)))
            {
                return SignalRouting_4_1_Response();
            }
            else
            {
                return SignalRouting_AlternativeVersion_Response();
            }
        }

        /// <summary>
        /// Returns the error code of the command that was sent, or 0 when the viewer reports none
        /// for it.
        /// </summary>
        private object SignalRouting_AlternativeVersion_Response()
        {
            SettingViewer_8_0 viewer = GetFapiSettingsViewer().SelectService<SettingViewer_8_0>();
            return _muteState
                    ? viewer.MuteReceiver.ErrorCode.GetValueOrDefault(0)
                    : viewer.UnmuteReceiver.ErrorCode.GetValueOrDefault(0);
        }

        private object SignalRouting_4_1_Response()
        {
            SettingViewer_4_1 viewer = GetFapiSettingsViewer().SelectService<SettingViewer_4_1>();
            return _muteState
                    ? viewer.MuteReceiver.ErrorCode.GetValueOrDefault(0)
                    : viewer.UnmuteReceiver.ErrorCode.GetValueOrDefault(0);
        }
    }
}
