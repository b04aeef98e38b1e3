/*
 * Reads the tinnitus VC binaural synchronization setting from the device and returns it as a bool.
 * The constructor fetches the contract version for Service.Id once and caches it. InitFapiRequest
 * uses that version to build a read-only request through the matching versioned communication
 * type, and Deserialize uses it again to pick the matching settings viewer. Both methods branch
 * over the same versions, so a new version has to be added to each.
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

    internal class GetTinVcSynchronizationStateFapiCommand : FapiHiCommandBase
    {
        /// <summary>
        /// Cached at construction, so request building and reading both branch on one contract
        /// version.
        /// </summary>
        private readonly Version _wirelessContractVersion;
        public GetTinVcSynchronizationStateFapiCommand(IUnknownStepCallback unknownStepCallback) : base(unknownStepCallback)
        {
            _wirelessContractVersion = FapiRepository.GetContractVersion(Service.Id);
        }

        protected override FapiRequest InitFapiRequest()
        {
            // Version.Equals also compares build and revision, so only a stored version with those
            // left undefined matches new Version(2, 6); a stored 2.6.0 would not match and would
            // fall to the last branch.
            if (_wirelessContractVersion.Equals(new Version(2, 6)))
            {
                return CreateFapiCommunication().AsReadOnlySetting().SelectService<Communication_2_6>()
                    .GetTinnitusVcBinauralSynchronization().SerializeFapiCommunicationRequest();
            }

            if (_wirelessContractVersion.Equals(new Version(2, 7)))
            {
                return CreateFapiCommunication().AsReadOnlySetting().SelectService<Communication_2_7>()
                    .GetTinnitusVcBinauralSynchronization().SerializeFapiCommunicationRequest();
            }

            if (_wirelessContractVersion.Equals(new Version(2, 8)))
            {
                return CreateFapiCommunication().AsReadOnlySetting().SelectService<Communication_2_8>()
                    .GetTinnitusVcBinauralSynchronization().SerializeFapiCommunicationRequest();
            }

            if (_wirelessContractVersion.Equals(new Version(5, 1)))
            {
                return CreateFapiCommunication().AsReadOnlySetting().SelectService<Communication_5_1>()
                    .GetTinnitusVcBinauralSynchronization().SerializeFapiCommunicationRequest();
            }

            // Every version other than 2.6, 2.7, 2.8 and 5.1 is served with the 5.3 types,
            // including unknown newer ones.
            return CreateFapiCommunication().AsReadOnlySetting().SelectService<Communication_5_3>()
                .GetTinnitusVcBinauralSynchronization().SerializeFapiCommunicationRequest();
        }

        public override object Deserialize()
        {
            if (_wirelessContractVersion.Equals(new Version(2, 6)))
            {
                // ToBool converts the raw setting value, and the bool is returned boxed as object.
                return GetFapiSettingsViewer().SelectService<SettingViewer_2_6>().TinnitusVcBinauralSynchronization.Value.ToBool();
            }

            if (_wirelessContractVersion.Equals(new Version(2, 7)))
            {
                return GetFapiSettingsViewer().SelectService<SettingViewer_2_7>().TinnitusVcBinauralSynchronization.Value.ToBool();
            }

            if (_wirelessContractVersion.Equals(new Version(2, 8)))
            {
                return GetFapiSettingsViewer().SelectService<SettingViewer_2_8>().TinnitusVcBinauralSynchronization.Value.ToBool();
            }

            if (_wirelessContractVersion.Equals(new Version(5, 1)))
            {
                return GetFapiSettingsViewer().SelectService<SettingViewer_5_1>().TinnitusVcBinauralSynchronization.Value.ToBool();
            }

            // This fallback mirrors the one in the request: any other version reads through the
            // 5.3 viewer.
            return GetFapiSettingsViewer().SelectService<SettingViewer_5_3>().TinnitusVcBinauralSynchronization.Value.ToBool();
        }
    }
}
