namespace Fapi.Core.Internals.HiCommands.FapiCommandImplementations
{
    using System;

    using global::Fapi.Core.Contracts;

    using Foundation.Core.BusinessLayer.DataStructures.Configuration;

    using FapiAccessLayer;
    using FapiAccessLayer.ProductFapiConfiguration.TinnitusTherapy;
    using FapiAccessLayer.ProductFapiService.TinnitusTherapy;
    using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;

    /// <summary>
    /// Writes the tinnitus noiser availability, master gain or noise preset of a program
    /// (TinnitusTherapy 2.x as 2.4, else 3.1) and returns the value the aid now holds.
    /// </summary>
    internal class SetTinnitusSettingFapiCommand : FapiHiCommandBase
    {
        private readonly TinnitusSetting _setting;
        private readonly int _programId;
        private readonly int _value;
        private readonly Version _tinnitusTherapyServiceVersion;

        public SetTinnitusSettingFapiCommand(TinnitusSetting setting, Program program, int value, IUnknownStepCallback unknownStepCallback)
            : base(unknownStepCallback)
        {
            _setting = setting;
            _programId = (int)program.Id;
            _value = value;
            _tinnitusTherapyServiceVersion = GetTinnitusTherapyServiceVersion();
        }

        protected override FapiRequest InitFapiRequest()
        {
            if (_tinnitusTherapyServiceVersion.Major == 2)
            {
                var communication24 = CreateFapiCommunication().AsPermanentSetting().SelectService<Communication_2_4>();
                switch (_setting)
                {
                    case TinnitusSetting.Availability: communication24.SetTinnitusNoiserEnable((OnOffLowercaseStep)(_value != 0), _programId); break;
                    case TinnitusSetting.MasterGain: communication24.SetTinnitusMasterGain(_value, _programId); break;
                    default: communication24.SetTinnitusNoisePreset((TinnitusNoisePresetStep_2_4)_value, _programId); break;
                }

                return communication24.SerializeFapiCommunicationRequest();
            }

            var communication = CreateFapiCommunication().AsPermanentSetting().SelectService<Communication_3_1>();
            switch (_setting)
            {
                case TinnitusSetting.Availability: communication.SetTinnitusNoiserEnable((OnOffLowercaseStep)(_value != 0), _programId); break;
                case TinnitusSetting.MasterGain: communication.SetTinnitusMasterGain(_value, _programId); break;
                default: communication.SetTinnitusNoisePreset((TinnitusNoisePresetStep_3_1)_value, _programId); break;
            }

            return communication.SerializeFapiCommunicationRequest();
        }

        public override object Deserialize()
        {
            if (_tinnitusTherapyServiceVersion.Major == 2)
            {
                var viewer24 = GetFapiSettingsViewer().SelectService<SettingViewer_2_4>();
                switch (_setting)
                {
                    case TinnitusSetting.Availability: return viewer24.TinnitusNoiserEnable.GetValueInProgram(_programId).ID;
                    case TinnitusSetting.MasterGain: return (int)viewer24.TinnitusMasterGain.GetValueInProgram(_programId);
                    default: return viewer24.TinnitusNoisePreset.GetValueInProgram(_programId).ID;
                }
            }

            var viewer = GetFapiSettingsViewer().SelectService<SettingViewer_3_1>();
            switch (_setting)
            {
                case TinnitusSetting.Availability: return viewer.TinnitusNoiserEnable.GetValueInProgram(_programId).ID;
                case TinnitusSetting.MasterGain: return (int)viewer.TinnitusMasterGain.GetValueInProgram(_programId);
                default: return viewer.TinnitusNoisePreset.GetValueInProgram(_programId).ID;
            }
        }
    }
}
