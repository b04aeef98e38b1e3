/*
 * Reports whether mask mode is available by reading the MaskModeAvailable setting for program 0
 * from the baby boomer service at contract 3.0, returned as a bool. The constructor caches the
 * baby boomer contract version. Both methods log an error when its major version is below 3.
 */
using System;
using FapiAccessLayer;
using ProductFapiService = FapiAccessLayer.ProductFapiService;
using FapiAccessLayer.ProductFapiService.BabyBoomer;
using Foundation.Core.BusinessLayer.DataStructures.FapiServiceStructure;
using Foundation.Core.BusinessLayer.Logger;
using Fapi.Core.Contracts;

namespace Fapi.Core.Internals.HiCommands.FapiCommandImplementations
{
    internal class GetMaskModeSupportedFapiCommand : FapiHiCommandBase
    {
        private Version _babyBoomerContractVersion;

        public GetMaskModeSupportedFapiCommand(IUnknownStepCallback unknownStepCallback):
            base(unknownStepCallback)
        {
            _babyBoomerContractVersion = FapiRepository.GetContractVersion(ProductFapiService.BabyBoomer.Service.Id);
        }

        protected override DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts.FapiRequest InitFapiRequest()
        {
            // Logging does not stop the call, because the 3.0 request below is built for every
            // version. For example, version 2.4 logs the error and then still requests through
            // Communication_3_0.
            if (_babyBoomerContractVersion.Major < 3)
            {
                Log.Error($"Mask Mode not available for Baby Boomer Service Version {_babyBoomerContractVersion}", "");
            }

            return CreateFapiCommunication()
                .AsReadOnlySetting()
                .SelectService<Communication_3_0>()
                .GetMaskModeAvailable(programId: 0)
                .SerializeFapiCommunicationRequest();
        }

        public override object Deserialize()
        {
            if (_babyBoomerContractVersion.Major < 3)
            {
                Log.Error($"Mask Mode not available for Baby Boomer Service Version {_babyBoomerContractVersion}", "");
            }

            // The value is taken for program 0, the same program the request named.
            return GetFapiSettingsViewer()
                .SelectService<SettingViewer_3_0>()
                .MaskModeAvailable.GetValueInProgram(0)
                .ToBool();
        }
    }
}
