/*
 * Configures the RF keep-alive send interval as a permanent setting through the Wireless service
 * and returns the device's error code. The constructor reads the Wireless contract version once,
 * so InitFapiRequest and Deserialize always branch the same way. Versions 2.6, 2.7, 2.8 and 5.1
 * use their own classes, and any other version uses 5.3. The RfKeepAlive enum is stored as an int
 * and cast to each version's own interval step enum, linking them only by numeric value.
 */
using System;
using Fapi.Core.Contracts;
using Foundation.Core.BusinessLayer;
using Foundation.Core.BusinessLayer.DataStructures.FapiServiceStructure;
using FapiAccessLayer;
using FapiAccessLayer.ProductFapiConfiguration.Wireless;
using FapiAccessLayer.ProductFapiService.Wireless;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;

namespace Fapi.Core.Internals.HiCommands.FapiCommandImplementations
{
    internal class SetKeepRfAliveFapiCommand : FapiHiCommandBase
    {
        /// <summary>
        /// Numeric value of the RfKeepAlive argument, e.g. a member with value 3 is stored as 3 and
        /// sent as the interval step whose value is 3.
        /// </summary>
        private readonly int _interval;
        /// <summary>
        /// Read at construction and used by both methods, so a later change in FapiRepository does
        /// not affect this instance.
        /// </summary>
        private readonly Version _wirelessContractVersion;

        public SetKeepRfAliveFapiCommand(RfKeepAlive interval, IUnknownStepCallback unknownStepCallback)
            : base(unknownStepCallback)
        {
            _interval = (int) interval;
            _wirelessContractVersion = FapiRepository.GetContractVersion(FapiAccessLayer.ProductFapiService.Wireless.Service.Id);
        }

        protected override FapiRequest InitFapiRequest()
        {
            // Exact match on every Version component; a reported 2.6.0 would not equal new
            // Version(2, 6) and would fall to the 5.3 branch.
            if (_wirelessContractVersion.Equals(new Version(2, 6)))
            {
                // The cast to the step enum is unchecked, so an int with no matching step is sent
                // as that raw number.
                return CreateFapiCommunication()
                    .AsPermanentSetting()
                    .SelectService<Communication_2_6>()
                    .SendConfigureRfKeepAliveCommand((CommandInput_KeepAliveSendIntervalStep_2_6)_interval)
                    .SerializeFapiCommunicationRequest();
            }
            if (_wirelessContractVersion.Equals(new Version(2, 7)))
            {
                return CreateFapiCommunication()
                    .AsPermanentSetting()
                    .SelectService<Communication_2_7>()
                    .SendConfigureRfKeepAliveCommand((CommandInput_KeepAliveSendIntervalStep_2_7)_interval)
                    .SerializeFapiCommunicationRequest();
            }
            if (_wirelessContractVersion.Equals(new Version(2, 8)))
            {
                return CreateFapiCommunication()
                    .AsPermanentSetting()
                    .SelectService<Communication_2_8>()
                    .SendConfigureRfKeepAliveCommand((CommandInput_KeepAliveSendIntervalStep_2_8)_interval)
                    .SerializeFapiCommunicationRequest();
            }
            if (_wirelessContractVersion.Equals(new Version(5, 1)))
            {
                return CreateFapiCommunication()
                    .AsPermanentSetting()
                    .SelectService<Communication_5_1>()
                    .SendConfigureRfKeepAliveCommand((CommandInput_KeepAliveSendIntervalStep_5_1)_interval)
                    .SerializeFapiCommunicationRequest();
            }
            // Fallback for every unlisted version, e.g. 5.2 or 3.0, which sends through the 5.3
            // service.
            return CreateFapiCommunication()
                .AsPermanentSetting()
                .SelectService<Communication_5_3>()
                .SendConfigureRfKeepAliveCommand((CommandInput_KeepAliveSendIntervalStep_5_3)_interval)
                .SerializeFapiCommunicationRequest();
        }

        /// <summary>
        /// Reads ConfigureRfKeepAlive's error code from the viewer matching the version chosen at
        /// construction; a response with no code yields its type's default.
        /// </summary>
        public override object Deserialize()
        {
            if (_wirelessContractVersion.Equals(new Version(2, 6)))
            {
                return GetFapiSettingsViewer()
                    .SelectService<SettingViewer_2_6>()
                    .ConfigureRfKeepAlive.ErrorCode.GetValueOrDefault();
            }
            if (_wirelessContractVersion.Equals(new Version(2, 7)))
            {
                return GetFapiSettingsViewer()
                    .SelectService<SettingViewer_2_7>()
                    .ConfigureRfKeepAlive.ErrorCode.GetValueOrDefault();
            }
            if (_wirelessContractVersion.Equals(new Version(2, 8)))
            {
                return GetFapiSettingsViewer()
                    .SelectService<SettingViewer_2_8>()
                    .ConfigureRfKeepAlive.ErrorCode.GetValueOrDefault();
            }
            if (_wirelessContractVersion.Equals(new Version(5, 1)))
            {
                return GetFapiSettingsViewer()
                    .SelectService<SettingViewer_5_1>()
                    .ConfigureRfKeepAlive.ErrorCode.GetValueOrDefault();
            }
            return GetFapiSettingsViewer()
                .SelectService<SettingViewer_5_3>()
                .ConfigureRfKeepAlive.ErrorCode.GetValueOrDefault();
        }
    }
}
