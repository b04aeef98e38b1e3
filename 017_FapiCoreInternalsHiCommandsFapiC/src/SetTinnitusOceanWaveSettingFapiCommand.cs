/*
 * Writes the tinnitus ocean wave setting of one program as a permanent setting, and reads back the
 * stored step ID. The setting enum is stored as its integer value and then cast to the
 * version-specific step type. That type is chosen by the tinnitus therapy service major version
 * captured at construction: 2 selects 2_4, and anything else selects 3_1.
 */
namespace Fapi.Core.Internals.HiCommands.FapiCommandImplementations
{
    using System;

    using global::Fapi.Core.Contracts;

    using Foundation.Core.BusinessLayer.DataStructures.Configuration;
    using Foundation.Core.BusinessLayer.DataStructures.Tinnitus;
    using Foundation.Core.Models;

    using FapiAccessLayer;
    using FapiAccessLayer.ProductFapiConfiguration.TinnitusTherapy;
    using FapiAccessLayer.ProductFapiService.TinnitusTherapy;

    internal class SetTinnitusOceanWaveSettingFapiCommand : FapiHiCommandBase
    {
        private readonly ProgramId _programId;
        /// <summary>
        /// Holds the enum's underlying number. For example, a setting whose value is 2 is sent as
        /// step value 2 under either contract, so both step types must share the enum's numbering.
        /// </summary>
        private readonly int _commandOceanWaveSetting;
        private readonly Version _tinnitusTherapyServiceVersion;

        public SetTinnitusOceanWaveSettingFapiCommand(Program program, TinnitusOceanWaveSetting commandOceanWaveSetting, IUnknownStepCallback unknownStepCallback) : base(unknownStepCallback)
        {
            _programId = program.Id;
            _commandOceanWaveSetting = (int)commandOceanWaveSetting;
            _tinnitusTherapyServiceVersion = GetTinnitusTherapyServiceVersion();
        }

        protected override DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts.FapiRequest InitFapiRequest()
        {
            if (_tinnitusTherapyServiceVersion.Major == 2)
            {
                return CreateFapiCommunication().AsPermanentSetting().SelectService<Communication_2_4>().SetTinnitusOceanSetting((TinnitusOceanSettingStep_2_4)_commandOceanWaveSetting, (int)_programId).SerializeFapiCommunicationRequest();
            }

            return CreateFapiCommunication().AsPermanentSetting().SelectService<Communication_3_1>().SetTinnitusOceanSetting((TinnitusOceanSettingStep_3_1)_commandOceanWaveSetting, (int)_programId).SerializeFapiCommunicationRequest();
        }

        public override object Deserialize()
        {
            if (_tinnitusTherapyServiceVersion.Major == 2)
            {
                // Returns the ID of the Step read for this program, not a TinnitusOceanWaveSetting
                // value.
                return ((Step)GetFapiSettingsViewer().SelectService<SettingViewer_2_4>().TinnitusOceanSetting.GetValueInProgram((int)_programId)).ID;
            }

            return ((Step)GetFapiSettingsViewer().SelectService<SettingViewer_3_1>().TinnitusOceanSetting.GetValueInProgram((int)_programId)).ID;
        }
    }
}
