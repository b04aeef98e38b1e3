namespace Fapi.Core.Internals.HiCommands.FapiCommandImplementations
{
    using System;

    using global::Fapi.Core.Contracts;

    using Foundation.Core.BusinessLayer.DataStructures.Configuration;
    using Foundation.Core.BusinessLayer.DataStructures.Tinnitus;

    using FapiAccessLayer;
    using FapiAccessLayer.ProductFapiService.TinnitusTherapy;
    using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;

    /// <summary>The tinnitus settings of a program that can be read back.</summary>
    internal enum TinnitusSetting
    {
        NoiserMic,
        OceanWaveEnable,
        OceanWaveSetting,
        OceanWaveSync,
        Availability,
        MasterGain,
        NoisePreset
    }

    /// <summary>
    /// Reads one tinnitus setting of a program (TinnitusTherapy 2.x as 2.4, else 3.1, as the
    /// setters send them): on/off settings as bool, the ocean wave setting and noise preset as their
    /// enums, the master gain as a number.
    /// </summary>
    internal class GetTinnitusSettingFapiCommand : FapiHiCommandBase
    {
        private readonly TinnitusSetting _setting;
        private readonly int _programId;
        private readonly Version _tinnitusTherapyServiceVersion;

        public GetTinnitusSettingFapiCommand(TinnitusSetting setting, Program program, IUnknownStepCallback unknownStepCallback) : base(unknownStepCallback)
        {
            _setting = setting;
            _programId = (int)program.Id;
            _tinnitusTherapyServiceVersion = GetTinnitusTherapyServiceVersion();
        }

        protected override FapiRequest InitFapiRequest()
        {
            if (_tinnitusTherapyServiceVersion.Major == 2)
            {
                var communication24 = CreateFapiCommunication().AsReadOnlySetting().SelectService<Communication_2_4>();
                switch (_setting)
                {
                    case TinnitusSetting.NoiserMic: communication24.GetTinnitusNoiserMicEnable(_programId); break;
                    case TinnitusSetting.OceanWaveEnable: communication24.GetTinnitusOceanEnable(_programId); break;
                    case TinnitusSetting.OceanWaveSetting: communication24.GetTinnitusOceanSetting(_programId); break;
                    case TinnitusSetting.Availability: communication24.GetTinnitusNoiserEnable(_programId); break;
                    case TinnitusSetting.MasterGain: communication24.GetTinnitusMasterGain(_programId); break;
                    case TinnitusSetting.NoisePreset: communication24.GetTinnitusNoisePreset(_programId); break;
                    default: communication24.GetTinnitusOceanSync(); break;
                }

                return communication24.SerializeFapiCommunicationRequest();
            }

            var communication = CreateFapiCommunication().AsReadOnlySetting().SelectService<Communication_3_1>();
            switch (_setting)
            {
                case TinnitusSetting.NoiserMic: communication.GetTinnitusNoiserMicEnable(_programId); break;
                case TinnitusSetting.OceanWaveEnable: communication.GetTinnitusOceanEnable(_programId); break;
                case TinnitusSetting.OceanWaveSetting: communication.GetTinnitusOceanSetting(_programId); break;
                case TinnitusSetting.Availability: communication.GetTinnitusNoiserEnable(_programId); break;
                case TinnitusSetting.MasterGain: communication.GetTinnitusMasterGain(_programId); break;
                case TinnitusSetting.NoisePreset: communication.GetTinnitusNoisePreset(_programId); break;
                default: communication.GetTinnitusOceanSync(); break;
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
                    case TinnitusSetting.NoiserMic: return viewer24.TinnitusNoiserMicEnable.GetValueInProgram(_programId).ToBool();
                    case TinnitusSetting.OceanWaveEnable: return viewer24.TinnitusOceanEnable.GetValueInProgram(_programId).ToBool();
                    case TinnitusSetting.OceanWaveSetting: return (TinnitusOceanWaveSetting)viewer24.TinnitusOceanSetting.GetValueInProgram(_programId).ID;
                    case TinnitusSetting.Availability: return viewer24.TinnitusNoiserEnable.GetValueInProgram(_programId).ToBool();
                    case TinnitusSetting.MasterGain: return (byte)viewer24.TinnitusMasterGain.GetValueInProgram(_programId);
                    case TinnitusSetting.NoisePreset: return (TinnitusNoisePreset)viewer24.TinnitusNoisePreset.GetValueInProgram(_programId).ID;
                    default: return viewer24.TinnitusOceanSync.Value.ToBool();
                }
            }

            var viewer = GetFapiSettingsViewer().SelectService<SettingViewer_3_1>();
            switch (_setting)
            {
                case TinnitusSetting.NoiserMic: return viewer.TinnitusNoiserMicEnable.GetValueInProgram(_programId).ToBool();
                case TinnitusSetting.OceanWaveEnable: return viewer.TinnitusOceanEnable.GetValueInProgram(_programId).ToBool();
                case TinnitusSetting.OceanWaveSetting: return (TinnitusOceanWaveSetting)viewer.TinnitusOceanSetting.GetValueInProgram(_programId).ID;
                case TinnitusSetting.Availability: return viewer.TinnitusNoiserEnable.GetValueInProgram(_programId).ToBool();
                case TinnitusSetting.MasterGain: return (byte)viewer.TinnitusMasterGain.GetValueInProgram(_programId);
                case TinnitusSetting.NoisePreset: return (TinnitusNoisePreset)viewer.TinnitusNoisePreset.GetValueInProgram(_programId).ID;
                default: return viewer.TinnitusOceanSync.Value.ToBool();
            }
        }
    }
}
