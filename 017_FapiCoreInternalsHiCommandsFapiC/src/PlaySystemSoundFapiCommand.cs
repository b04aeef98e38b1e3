/*
 * Tells the device to play an indicator identified by a caller-given id and reports the error code
 * the device returns. The request is built as a permanent setting rather than a read-only one. The
 * contract version is fetched once in the constructor, and both methods choose the 2.1, 2.2 or 3.0
 * types on an exact match and the 3.1 types otherwise.
 */
namespace Fapi.Core.Internals.HiCommands.FapiCommandImplementations
{
    using System;
    using global::Fapi.Core.Contracts;
    using Foundation.Core.BusinessLayer.DataStructures.FapiServiceStructure;
    using FapiAccessLayer;
    using FapiAccessLayer.ProductFapiService.Indicators;
    using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;

    internal class PlaySystemSoundFapiCommand : FapiHiCommandBase
    {
        /// <summary>
        /// The indicator id is passed unchanged to SendPlayIndicatorCommand for every contract
        /// version.
        /// </summary>
        private readonly uint _id;
        private readonly Version _contractVersion;

        public PlaySystemSoundFapiCommand(uint id, IUnknownStepCallback unknownStepCallback) : base(unknownStepCallback)
        {
            _id = id;
            // Read once, so both methods branch on the same version.
            _contractVersion = FapiRepository.GetContractVersion(Service.Id);
        }

        protected override FapiRequest InitFapiRequest()
        {
            if (_contractVersion.Equals(new Version(2, 1)))
            {
                return CreateFapiCommunication().AsPermanentSetting().SelectService<Communication_2_1>()
                    .SendPlayIndicatorCommand(_id).SerializeFapiCommunicationRequest();
            }

            if (_contractVersion.Equals(new Version(2, 2)))
            {
                return CreateFapiCommunication().AsPermanentSetting().SelectService<Communication_2_2>()
                    .SendPlayIndicatorCommand(_id).SerializeFapiCommunicationRequest();
            }

            if (_contractVersion.Equals(new Version(3, 0)))
            {
                return CreateFapiCommunication().AsPermanentSetting().SelectService<Communication_3_0>()
                    .SendPlayIndicatorCommand(_id).SerializeFapiCommunicationRequest();
            }

            return CreateFapiCommunication().AsPermanentSetting().SelectService<Communication_3_1>()
                .SendPlayIndicatorCommand(_id).SerializeFapiCommunicationRequest();
        }

        public override object Deserialize()
        {
            if (_contractVersion.Equals(new Version(2, 1)))
            {
                // ErrorCode is nullable here, and a missing code is reported as 0, so a caller
                // cannot tell it apart from a code of 0.
                return GetFapiSettingsViewer().SelectService<SettingViewer_2_1>().PlayIndicator.ErrorCode ?? 0;
            }

            if (_contractVersion.Equals(new Version(2, 2)))
            {
                return GetFapiSettingsViewer().SelectService<SettingViewer_2_2>().PlayIndicator.ErrorCode ?? 0;
            }

            if (_contractVersion.Equals(new Version(3, 0)))
            {
                return GetFapiSettingsViewer().SelectService<SettingViewer_3_0>().PlayIndicator.ErrorCode ?? 0;
            }

            // Versions other than 2.1, 2.2 and 3.0 read the error code through the 3.1 viewer,
            // matching the fallback in the request.
            return GetFapiSettingsViewer().SelectService<SettingViewer_3_1>().PlayIndicator.ErrorCode ?? 0;
        }
    }
}
