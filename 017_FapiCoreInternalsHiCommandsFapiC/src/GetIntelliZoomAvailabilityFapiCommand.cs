/*
 * Reports, as a bool, whether the NFC feature of the mic mode service is available. The
 * constructor looks up the mic mode contract version once. An exact 3.0 selects the 3.0
 * communication and viewer, and every other version falls back to 6.0. InitFapiRequest and
 * Deserialize test the same field, so the viewer that is read matches the service that was
 * requested.
 */
using System;
using FapiAccessLayer;
using ProductFapiService = FapiAccessLayer.ProductFapiService;
using FapiAccessLayer.ProductFapiService.MicMode;
using Foundation.Core.BusinessLayer.DataStructures.FapiServiceStructure;
using Fapi.Core.Contracts;
using FapiAccessLayer.ProductFapiConfiguration.MicMode;
using MicMode = FapiAccessLayer.ProductFapiConfiguration.MicMode;

namespace Fapi.Core.Internals.HiCommands.FapiCommandImplementations
{
    internal class GetIntelliZoomAvailabilityFapiCommand : FapiHiCommandBase
    {
        /// <summary>
        /// This is cached at construction, and both methods rely on it staying the same between the
        /// request and the read.
        /// </summary>
        private readonly Version _micModeContractVersion;

        public GetIntelliZoomAvailabilityFapiCommand(IUnknownStepCallback unknownStepCallback)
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
                    .GetNfcNotAvailable()
                    .SerializeFapiCommunicationRequest();
            }
            return CreateFapiCommunication()
               .AsReadOnlySetting()
               .SelectService<Communication_6_0>()
               .GetNfcNotAvailable()
               .SerializeFapiCommunicationRequest();
        }

        public override object Deserialize()
        {
            if (_micModeContractVersion.Equals(new Version(3, 0)))
            {
                var nfcNotAvailable = GetFapiSettingsViewer()
                    .SelectService<SettingViewer_3_0>()
                    .NfcNotAvailable.Value;

                // The result is true only when the step equals Feature_available; any other 3.0
                // step gives false. The 3.0 enum is reached through the MicMode alias.
                return nfcNotAvailable == MicMode.NfcNotAvailableStep_3_0.Feature_available;
            }
            var nfcNotAvailablenew = GetFapiSettingsViewer()
                    .SelectService<SettingViewer_6_0>()
                    .NfcNotAvailable.Value;

            // The same rule applies here to the 6.0 step enum, which is imported directly instead
            // of through the alias.
            return nfcNotAvailablenew == NfcNotAvailableStep_6_0.Feature_available;
        }
    }
}
