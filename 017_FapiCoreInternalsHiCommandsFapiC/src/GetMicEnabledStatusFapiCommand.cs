/*
 * Reports, as a bool, whether the microphone is enabled in program 0, read from the mic mode
 * service. The constructor caches the mic mode contract version. An exact 3.0 uses the 3.0
 * communication and viewer, and any other version uses 6.0. The request and the read both name
 * program 0, so they refer to the same program.
 */
using System;
using FapiAccessLayer;
using ProductFapiService = FapiAccessLayer.ProductFapiService;
using FapiAccessLayer.ProductFapiService.MicMode;
using Foundation.Core.BusinessLayer.DataStructures.FapiServiceStructure;
using Fapi.Core.Contracts;

namespace Fapi.Core.Internals.HiCommands.FapiCommandImplementations
{
    internal class GetMicEnabledStatusFapiCommand : FapiHiCommandBase
    {
        /// <summary>
        /// Both methods check this field, so the viewer version always follows the request version.
        /// </summary>
        private readonly Version _micModeContractVersion;

        public GetMicEnabledStatusFapiCommand(IUnknownStepCallback unknownStepCallback)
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
                    .GetMicEnable(programId: 0)
                    .SerializeFapiCommunicationRequest();
            }

            return CreateFapiCommunication()
                .AsReadOnlySetting()
                .SelectService<Communication_6_0>()
                .GetMicEnable(programId: 0)
                .SerializeFapiCommunicationRequest();
        }

        public override object Deserialize()
        {
            if (_micModeContractVersion.Equals(new Version(3, 0)))
            {
                return GetFapiSettingsViewer()
                    .SelectService<SettingViewer_3_0>()
                    .MicEnable.GetValueInProgram(0)
                    .ToBool();
            }

            // This is the fallback read for every version except an exact 3.0, and it matches the
            // 6.0 request.
            return GetFapiSettingsViewer()
                    .SelectService<SettingViewer_6_0>()
                    .MicEnable.GetValueInProgram(0)
                    .ToBool();
        }
    }
}
