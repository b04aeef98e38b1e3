/*
 * Sets the tinnitus ocean sync step as a permanent setting with no program id, and reads back only
 * the result's error code. The service pair follows the tinnitus therapy service major version
 * captured at construction: 2 uses 2_4, and any other version uses 3_1.
 */
namespace Fapi.Core.Internals.HiCommands.FapiCommandImplementations
{
    using System;

    using global::Fapi.Core.Contracts;

    using FapiAccessLayer;
    using FapiAccessLayer.ProductFapiConfiguration.TinnitusTherapy;
    using FapiAccessLayer.ProductFapiService.TinnitusTherapy;

    using Foundation.Core.BusinessLayer.DataStructures.FapiServiceStructure;
    using Foundation.Core.Models;

    using FapiProtocol.Core.Models;

    using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;

    internal class SetTinnitusOceanWaveSyncFapiCommand : FapiHiCommandBase
    {
        /// <summary>
        /// The bool is stored as 1 or 0, and that number becomes the value of the sync step enum in
        /// either contract.
        /// </summary>
        private readonly int _availability;
        private readonly Version _tinnitusTherapyServiceVersion;

        public SetTinnitusOceanWaveSyncFapiCommand(bool availability, IUnknownStepCallback unknownStepCallback) : base(unknownStepCallback)
        {
            _availability = availability ? 1 : 0;
            _tinnitusTherapyServiceVersion = GetTinnitusTherapyServiceVersion();
        }

        protected override FapiRequest InitFapiRequest()
        {
            if (_tinnitusTherapyServiceVersion.Major == 2)
            {
                return CreateFapiCommunication().AsPermanentSetting().SelectService<Communication_2_4>().SetTinnitusOceanSync((TinnitusOceanSyncStep_2_4)_availability).SerializeFapiCommunicationRequest();
            }

            return CreateFapiCommunication().AsPermanentSetting().SelectService<Communication_3_1>().SetTinnitusOceanSync((TinnitusOceanSyncStep_3_1)_availability).SerializeFapiCommunicationRequest();
        }

        public override object Deserialize()
        {
            if (_tinnitusTherapyServiceVersion.Major == 2)
            {
                // Returns the error code rather than the sync state. A missing code yields the
                // default value 0.
                return GetFapiSettingsViewer().SelectService<SettingViewer_2_4>().TinnitusOceanSync.ErrorCode.GetValueOrDefault();
            }

            return GetFapiSettingsViewer().SelectService<SettingViewer_3_1>().TinnitusOceanSync.ErrorCode.GetValueOrDefault();
        }
    }
}
