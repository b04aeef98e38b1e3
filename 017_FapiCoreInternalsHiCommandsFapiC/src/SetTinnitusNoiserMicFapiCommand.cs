/*
 * Builds a permanent-setting request that turns the tinnitus noiser microphone on or off for one
 * program, and reads the stored value back. The tinnitus therapy service version is read once in
 * the constructor. A major version of 2 selects the 2_4 communication and viewer services, and any
 * other major version selects 3_1.
 */
namespace Fapi.Core.Internals.HiCommands.FapiCommandImplementations
{
    using System;

    using global::Fapi.Core.Contracts;

    using Foundation.Core.BusinessLayer.DataStructures.Configuration;
    using Foundation.Core.Models;

    using FapiAccessLayer;
    using FapiAccessLayer.ProductFapiConfiguration.TinnitusTherapy;
    using FapiAccessLayer.ProductFapiService.TinnitusTherapy;

    internal class SetTinnitusNoiserMicFapiCommand : FapiHiCommandBase
    {
        private readonly ProgramId _programId;
        private readonly bool _availability;
        /// <summary>
        /// Fixed at construction, so InitFapiRequest and Deserialize always pick the same service
        /// pair.
        /// </summary>
        private readonly Version _tinnitusTherapyServiceVersion;

        public SetTinnitusNoiserMicFapiCommand(Program program, bool availability, IUnknownStepCallback unknownStepCallback) : base(unknownStepCallback)
        {
            _programId = program.Id;
            _availability = availability;
            _tinnitusTherapyServiceVersion = GetTinnitusTherapyServiceVersion();
        }

        protected override DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts.FapiRequest InitFapiRequest()
        {
            if (_tinnitusTherapyServiceVersion.Major == 2)
            {
                // The bool becomes an OnOffLowercaseStep through that type's explicit conversion,
                // and the program id is sent as its integer value.
                return CreateFapiCommunication().AsPermanentSetting().SelectService<Communication_2_4>().SetTinnitusNoiserMicEnable((OnOffLowercaseStep)_availability, (int)_programId).SerializeFapiCommunicationRequest();
            }

            return CreateFapiCommunication().AsPermanentSetting().SelectService<Communication_3_1>().SetTinnitusNoiserMicEnable((OnOffLowercaseStep)_availability, (int)_programId).SerializeFapiCommunicationRequest();
        }

        public override object Deserialize()
        {
            if (_tinnitusTherapyServiceVersion.Major == 2)
            {
                // Returns the viewer's value as it is, without the Step-to-ID conversion that the
                // ocean commands apply.
                return GetFapiSettingsViewer().SelectService<SettingViewer_2_4>().TinnitusNoiserMicEnable.GetValueInProgram((int)_programId);
            }

            return GetFapiSettingsViewer().SelectService<SettingViewer_3_1>().TinnitusNoiserMicEnable.GetValueInProgram((int)_programId);
        }
    }
}
