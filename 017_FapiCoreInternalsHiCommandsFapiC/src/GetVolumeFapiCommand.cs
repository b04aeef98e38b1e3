/*
 * Reads the current VC position from the device and reports it as a volume counted down from a
 * caller-supplied maximum. Each method looks up the contract version itself rather than caching
 * it. Each then picks the 2.5, 3.0 or 3.1 types on an exact match and the 3.2 types for anything
 * else.
 */
namespace Fapi.Core.Internals.HiCommands.FapiCommandImplementations
{
    using System;
    using global::Fapi.Core.Contracts;
    using Foundation.Core.BusinessLayer.DataStructures.FapiServiceStructure;
    using FapiAccessLayer;
    using FapiAccessLayer.ProductFapiService.UserConfigurableFeatures;
    using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;

    internal class GetVolumeFapiCommand : FapiHiCommandBase
    {
        /// <summary>
        /// Upper bound supplied by the caller; the reported position is subtracted from it.
        /// </summary>
        private readonly byte _maxVolume;

        public GetVolumeFapiCommand(byte maxVolume, IUnknownStepCallback unknownStepCallback) : base(unknownStepCallback)
        {
            _maxVolume = maxVolume;
        }

        protected override FapiRequest InitFapiRequest()
        {
            // The version is fetched here and again in Deserialize, and both lookups must give the
            // same version for the request and the reading to use matching types.
            var contractVersion = FapiRepository.GetContractVersion(Service.Id);

            if (contractVersion.Equals(new Version(2, 5)))
            {
                return CreateFapiCommunication().AsReadOnlySetting().SelectService<Communication_2_5>()
                    .GetCurrentVcPosition().SerializeFapiCommunicationRequest();
            }
            if (contractVersion.Equals(new Version(3, 0)))
            {
                return CreateFapiCommunication().AsReadOnlySetting().SelectService<Communication_3_0>()
                    .GetCurrentVcPosition().SerializeFapiCommunicationRequest();
            }
            if (contractVersion.Equals(new Version(3, 1)))
            {
                return CreateFapiCommunication().AsReadOnlySetting().SelectService<Communication_3_1>()
                    .GetCurrentVcPosition().SerializeFapiCommunicationRequest();
            }

            return CreateFapiCommunication().AsReadOnlySetting().SelectService<Communication_3_2>()
                .GetCurrentVcPosition().SerializeFapiCommunicationRequest();
        }

        public override object Deserialize()
        {
            var contractVersion = FapiRepository.GetContractVersion(Service.Id);

            if (contractVersion.Equals(new Version(2, 5)))
            {
                // A byte minus an int is computed as an int, so nothing wraps. With _maxVolume 10
                // and a position of 3 the result is 7, and a position of 12 gives -2.
                return _maxVolume - (int)GetFapiSettingsViewer().SelectService<SettingViewer_2_5>()
                    .CurrentVcPosition.Value;
            }
            if (contractVersion.Equals(new Version(3, 0)))
            {
                return _maxVolume - (int)GetFapiSettingsViewer().SelectService<SettingViewer_3_0>()
                    .CurrentVcPosition.Value;
            }
            if (contractVersion.Equals(new Version(3, 1)))
            {
                return _maxVolume - (int)GetFapiSettingsViewer().SelectService<SettingViewer_3_1>()
                    .CurrentVcPosition.Value;
            }

            // Any version not matched above reads through the 3.2 viewer, as the request did.
            return _maxVolume - (int)GetFapiSettingsViewer().SelectService<SettingViewer_3_2>()
                .CurrentVcPosition.Value;
        }
    }
}
