/*
 * Sets the tinnitus ocean enable flag for one program as a permanent setting, and reads it back as
 * a step ID. The service pair depends on the tinnitus therapy service version captured in the
 * constructor: major version 2 uses 2_4, and every other version uses 3_1.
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

    internal class SetTinnitusOceanWaveEnableFapiCommand : FapiHiCommandBase
    {
        private readonly ProgramId _programId;
        private readonly bool _availability;
        /// <summary>
        /// Cached once, so a version change after construction is not seen by this instance.
        /// </summary>
        private readonly Version _tinnitusTherapyServiceVersion;

        public SetTinnitusOceanWaveEnableFapiCommand(Program program, bool availability, IUnknownStepCallback unknownStepCallback) : base(unknownStepCallback)
        {
            _programId = program.Id;
            _availability = availability;
            _tinnitusTherapyServiceVersion = GetTinnitusTherapyServiceVersion();
        }

        protected override DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts.FapiRequest InitFapiRequest()
        {
            if (_tinnitusTherapyServiceVersion.Major == 2)
            {
                // Same request shape as the 3_1 branch; only the service contract type differs.
                return CreateFapiCommunication().AsPermanentSetting().SelectService<Communication_2_4>().SetTinnitusOceanEnable((OnOffLowercaseStep)_availability, (int)_programId).SerializeFapiCommunicationRequest();
            }

            return CreateFapiCommunication().AsPermanentSetting().SelectService<Communication_3_1>().SetTinnitusOceanEnable((OnOffLowercaseStep)_availability, (int)_programId).SerializeFapiCommunicationRequest();
        }

        public override object Deserialize()
        {
            if (_tinnitusTherapyServiceVersion.Major == 2)
            {
                // The per-program value is cast to Step and its ID is returned, so callers receive
                // the identifier rather than the step object.
                return ((Step)GetFapiSettingsViewer().SelectService<SettingViewer_2_4>().TinnitusOceanEnable.GetValueInProgram((int)_programId)).ID;
            }

            return ((Step)GetFapiSettingsViewer().SelectService<SettingViewer_3_1>().TinnitusOceanEnable.GetValueInProgram((int)_programId)).ID;
        }
    }
}
