/*
 * Commands the device to reset its stored fit data and reports the error code from the reply. The
 * contract version is looked up once in the constructor and drives both methods. InitFapiRequest
 * sends SendFitDataResetCommand as a permanent setting through the 2.1, 5.0, 5.2 or 9.0 type when
 * the version equals one of them exactly, and through 9.3 otherwise. Deserialize reads
 * FitDataReset through the viewer of the same version. Adding a version means adding the same
 * branch to both methods.
 */
namespace Fapi.Core.Internals.HiCommands.FapiCommandImplementations
{
    using System;
    using global::Fapi.Core.Contracts;
    using Foundation.Core.BusinessLayer.DataStructures.FapiServiceStructure;
    using FapiAccessLayer;
    using FapiAccessLayer.ProductFapiService.Datalogging;
    using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;

    internal class ResetStoredFitPacketDataFapiCommand : FapiHiCommandBase
    {
        /// <summary>
        /// Cached, so the request and the reading are bound to one contract version.
        /// </summary>
        private readonly Version _contractVersion;

        public ResetStoredFitPacketDataFapiCommand(IUnknownStepCallback unknownStepCallback) : base(unknownStepCallback)
        {
            _contractVersion = FapiRepository.GetContractVersion(Service.Id);
        }

        protected override FapiRequest InitFapiRequest()
        {
            // Version.Equals compares all four components. A version with a defined build number,
            // such as 5.2.1, therefore skips every branch and ends in the 9.3 fallback.
            if (_contractVersion.Equals(new Version(2, 1)))
            {
                return CreateFapiCommunication().AsPermanentSetting().SelectService<Communication_2_1>()
                    .SendFitDataResetCommand().SerializeFapiCommunicationRequest();
            }

            if (_contractVersion.Equals(new Version(5, 0)))
            {
                return CreateFapiCommunication().AsPermanentSetting().SelectService<Communication_5_0>()
                    .SendFitDataResetCommand().SerializeFapiCommunicationRequest();
            }

            if (_contractVersion.Equals(new Version(5, 2)))
            {
                return CreateFapiCommunication().AsPermanentSetting().SelectService<Communication_5_2>()
                    .SendFitDataResetCommand().SerializeFapiCommunicationRequest();
            }

            if (_contractVersion.Equals(new Version(9, 0)))
            {
                return CreateFapiCommunication().AsPermanentSetting().SelectService<Communication_9_0>()
                    .SendFitDataResetCommand().SerializeFapiCommunicationRequest();
            }

            return CreateFapiCommunication().AsPermanentSetting().SelectService<Communication_9_3>()
                .SendFitDataResetCommand().SerializeFapiCommunicationRequest();
        }

        public override object Deserialize()
        {
            if (_contractVersion.Equals(new Version(2, 1)))
            {
                // The nullable ErrorCode becomes 0 when absent, so a missing code and a zero code
                // look the same to the caller.
                return GetFapiSettingsViewer().SelectService<SettingViewer_2_1>().FitDataReset.ErrorCode ?? 0;
            }

            if (_contractVersion.Equals(new Version(5, 0)))
            {
                return GetFapiSettingsViewer().SelectService<SettingViewer_5_0>().FitDataReset.ErrorCode ?? 0;
            }

            if (_contractVersion.Equals(new Version(5, 2)))
            {
                return GetFapiSettingsViewer().SelectService<SettingViewer_5_2>().FitDataReset.ErrorCode ?? 0;
            }

            if (_contractVersion.Equals(new Version(9, 0)))
            {
                return GetFapiSettingsViewer().SelectService<SettingViewer_9_0>().FitDataReset.ErrorCode ?? 0;
            }

            return GetFapiSettingsViewer().SelectService<SettingViewer_9_3>().FitDataReset.ErrorCode ?? 0;
        }
    }
}
