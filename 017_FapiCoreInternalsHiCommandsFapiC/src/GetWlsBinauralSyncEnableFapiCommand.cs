/*
 * Reads whether wireless binaural sync is enabled on the device and returns it as a bool. The
 * contract version is fetched once in the constructor, and InitFapiRequest and Deserialize both
 * branch on it. Each uses the 2.6 or 2.7 types for an exact match and the 5.1 types for every
 * other version, so the request and the reading come from the same versioned service.
 */
namespace Fapi.Core.Internals.HiCommands.FapiCommandImplementations
{
    using System;
    using global::Fapi.Core.Contracts;
    using Foundation.Core.BusinessLayer.DataStructures.FapiServiceStructure;
    using FapiAccessLayer;
    using FapiAccessLayer.ProductFapiService.Wireless;
    using FapiAccessLayer.ProductFapiConfiguration.Wireless;
    using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;

    internal class GetWlsBinauralSyncEnableFapiCommand : FapiHiCommandBase
    {
        private readonly Version _wirelessContractVersion;
        public GetWlsBinauralSyncEnableFapiCommand(IUnknownStepCallback unknownStepCallback) : base(unknownStepCallback)
        {
            _wirelessContractVersion = FapiRepository.GetContractVersion(Service.Id);
        }

        protected override FapiRequest InitFapiRequest()
        {
            // Equals on Version also compares build and revision, so a stored 2.6.0 does not match
            // here and goes to the 5.1 branch.
            if (_wirelessContractVersion.Equals(new Version(2, 6)))
            {
                return CreateFapiCommunication().AsReadOnlySetting().SelectService<Communication_2_6>()
                    .GetWlsBinauralSyncEnable().SerializeFapiCommunicationRequest();
            }

            if (_wirelessContractVersion.Equals(new Version(2, 7)))
            {
                return CreateFapiCommunication().AsReadOnlySetting().SelectService<Communication_2_7>()
                    .GetWlsBinauralSyncEnable().SerializeFapiCommunicationRequest();
            }

            return CreateFapiCommunication().AsReadOnlySetting().SelectService<Communication_5_1>()
                .GetWlsBinauralSyncEnable().SerializeFapiCommunicationRequest();
        }

        public override object Deserialize()
        {
            if (_wirelessContractVersion.Equals(new Version(2, 6)))
            {
                return GetFapiSettingsViewer().SelectService<SettingViewer_2_6>().WlsBinauralSyncEnable.Value.ToBool();
            }

            if (_wirelessContractVersion.Equals(new Version(2, 7)))
            {
                return GetFapiSettingsViewer().SelectService<SettingViewer_2_7>().WlsBinauralSyncEnable.Value.ToBool();
            }

            // ToBool turns the raw value into the returned bool, and this 5.1 fallback matches the
            // one in the request.
            return GetFapiSettingsViewer().SelectService<SettingViewer_5_1>().WlsBinauralSyncEnable.Value.ToBool();
        }
    }
}
