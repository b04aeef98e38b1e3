/*
 * Sends the device a command to reset its stored data-logging data and returns the resulting error
 * code. The constructor caches the contract version. InitFapiRequest builds a permanent-setting
 * request through the 2.1, 5.0, 5.2 or 9.0 communication type on an exact match, or the 9.3 type
 * for anything else. Deserialize then reads DataLoggingReset from the settings viewer of the same
 * version. The version lists in the two methods must stay identical, or the reply would be read
 * through a different service type than the one that sent the command.
 */
namespace Fapi.Core.Internals.HiCommands.FapiCommandImplementations
{
    using System;
    using global::Fapi.Core.Contracts;
    using Foundation.Core.BusinessLayer.DataStructures.FapiServiceStructure;
    using FapiAccessLayer;
    using FapiAccessLayer.ProductFapiService.Datalogging;
    using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;

    internal class ResetStoredDataLoggingDataFapiCommand : FapiHiCommandBase
    {
        /// <summary>
        /// Set once from FapiRepository for Service.Id; both methods depend on it.
        /// </summary>
        private readonly Version _contractVersion;

        public ResetStoredDataLoggingDataFapiCommand(IUnknownStepCallback unknownStepCallback) : base(unknownStepCallback)
        {
            _contractVersion = FapiRepository.GetContractVersion(Service.Id);
        }

        protected override FapiRequest InitFapiRequest()
        {
            // This is an exact Version.Equals match in which build and revision count too, so
            // 2.1.0 would not equal new Version(2, 1).
            if (_contractVersion.Equals(new Version(2, 1)))
            {
                return CreateFapiCommunication().AsPermanentSetting().SelectService<Communication_2_1>()
                    .SendDataLoggingResetCommand().SerializeFapiCommunicationRequest();
            }

            if (_contractVersion.Equals(new Version(5, 0)))
            {
                return CreateFapiCommunication().AsPermanentSetting().SelectService<Communication_5_0>()
                    .SendDataLoggingResetCommand().SerializeFapiCommunicationRequest();
            }

            if (_contractVersion.Equals(new Version(5, 2)))
            {
                return CreateFapiCommunication().AsPermanentSetting().SelectService<Communication_5_2>()
                    .SendDataLoggingResetCommand().SerializeFapiCommunicationRequest();
            }

            if (_contractVersion.Equals(new Version(9, 0)))
            {
                return CreateFapiCommunication().AsPermanentSetting().SelectService<Communication_9_0>()
                    .SendDataLoggingResetCommand().SerializeFapiCommunicationRequest();
            }

            // Versions not listed all use the 9.3 types, whether they are older, between the
            // listed ones or newer.
            return CreateFapiCommunication().AsPermanentSetting().SelectService<Communication_9_3>()
                .SendDataLoggingResetCommand().SerializeFapiCommunicationRequest();
        }

        public override object Deserialize()
        {
            if (_contractVersion.Equals(new Version(2, 1)))
            {
                // A null ErrorCode is returned as 0.
                return GetFapiSettingsViewer().SelectService<SettingViewer_2_1>().DataLoggingReset.ErrorCode ?? 0;
            }

            if (_contractVersion.Equals(new Version(5, 0)))
            {
                return GetFapiSettingsViewer().SelectService<SettingViewer_5_0>().DataLoggingReset.ErrorCode ?? 0;
            }

            if (_contractVersion.Equals(new Version(5, 2)))
            {
                return GetFapiSettingsViewer().SelectService<SettingViewer_5_2>().DataLoggingReset.ErrorCode ?? 0;
            }

            if (_contractVersion.Equals(new Version(9, 0)))
            {
                return GetFapiSettingsViewer().SelectService<SettingViewer_9_0>().DataLoggingReset.ErrorCode ?? 0;
            }

            return GetFapiSettingsViewer().SelectService<SettingViewer_9_3>().DataLoggingReset.ErrorCode ?? 0;
        }
    }
}
