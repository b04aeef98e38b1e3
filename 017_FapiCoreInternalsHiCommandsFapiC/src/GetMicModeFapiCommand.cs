/*
 * Reads the microphone operation mode of program 0 from the mic mode service and converts it with
 * ToMicrophoneOperationMode. The constructor looks up the mic mode contract version once. An exact
 * 3.0 selects the 3.0 communication and viewer, and every other version uses 6.0. InitFapiRequest
 * and Deserialize branch on the same field, so the read comes from the service that was requested.
 */
using System;
using FapiAccessLayer;
using ProductFapiService = FapiAccessLayer.ProductFapiService;
using FapiAccessLayer.ProductFapiService.MicMode;
using Foundation.Core.BusinessLayer.DataStructures.FapiServiceStructure;
using Fapi.Core.Contracts;
using Fapi.Core.Internals.Extension;

namespace Fapi.Core.Internals.HiCommands.FapiCommandImplementations
{
    internal class GetMicModeFapiCommand : FapiHiCommandBase
    {
        private readonly Version _micModeContractVersion;

        public GetMicModeFapiCommand(IUnknownStepCallback unknownStepCallback)
            : base(unknownStepCallback)
        {
            _micModeContractVersion = FapiRepository.GetContractVersion(ProductFapiService.MicMode.Service.Id);
        }

        protected override DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts.FapiRequest InitFapiRequest()
        {
            if (_micModeContractVersion.Equals(new Version(3, 0)))
            {
                return CreateFapiCommunication()
                    .AsReadOnlySetting()
                    .SelectService<Communication_3_0>()
                    .GetMicMode(programId: 0)
                    .SerializeFapiCommunicationRequest();
            }

            return CreateFapiCommunication()
                .AsReadOnlySetting()
                .SelectService<Communication_6_0>()
                .GetMicMode(programId: 0)
                .SerializeFapiCommunicationRequest();
        }

        public override object Deserialize()
        {
            if (_micModeContractVersion.Equals(new Version(3, 0)))
            {
                // Program 0 here must match the programId passed in the request.
                return GetFapiSettingsViewer()
                    .SelectService<SettingViewer_3_0>()
                    .MicMode.GetValueInProgram(0)
                    .ToMicrophoneOperationMode();
            }

            // This is the default path for any version other than exactly 3.0, for example 6.0 or
            // 7.1.
            return GetFapiSettingsViewer()
                    .SelectService<SettingViewer_6_0>()
                    .MicMode.GetValueInProgram(0)
                    .ToMicrophoneOperationMode();
        }
    }
}
