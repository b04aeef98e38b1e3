namespace Fapi.Core.Internals.HiCommands.FapiCommandImplementations
{
    using System;
    using System.Linq;

    using global::Fapi.Core.Contracts;

    using Foundation.Core.BusinessLayer.DataStructures.Audiogram;
    using Foundation.Core.BusinessLayer.DataStructures.ChannelGain;
    using Foundation.Core.BusinessLayer.DataStructures.DigitalAssistant;

    using FapiAccessLayer;
    using FapiAccessLayer.ProductFapiService.DigitalAssistant;
    using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;

    /// <summary>The fitting information the digital assistant reads from the hearing aid.</summary>
    internal enum DigitalAssistantValue
    {
        Available,
        Guid,
        FourBandLevelMeter,
        AcpEarHook,
        AcpEarMold,
        AcpVent,
        AudiogramDataAvailable,
        AudiogramAc,
        ReceiverTypePreset,
        ExperienceLevel
    }

    /// <summary>Reads one value of the DigitalAssistant service (1.0) and returns it in the app's type.</summary>
    internal class GetDigitalAssistantValueFapiCommand : FapiHiCommandBase
    {
        private readonly DigitalAssistantValue _value;

        public GetDigitalAssistantValueFapiCommand(DigitalAssistantValue value, IUnknownStepCallback unknownStepCallback) : base(unknownStepCallback)
        {
            _value = value;
        }

        protected override FapiRequest InitFapiRequest()
        {
            var communication = CreateFapiCommunication().AsReadOnlySetting().SelectService<Communication_1_0>();
            switch (_value)
            {
                case DigitalAssistantValue.Available: communication.GetDigitalAssistantAvailable(); break;
                case DigitalAssistantValue.Guid: communication.GetDigitalAssistantGuid(); break;
                case DigitalAssistantValue.FourBandLevelMeter: communication.GetFourBandLevelMeter(); break;
                case DigitalAssistantValue.AcpEarHook: communication.GetAcpEarHook(); break;
                case DigitalAssistantValue.AcpEarMold: communication.GetAcpEarMold(); break;
                case DigitalAssistantValue.AcpVent: communication.GetAcpVent(); break;
                case DigitalAssistantValue.AudiogramDataAvailable: communication.GetAudiogramDataAvailable(); break;
                case DigitalAssistantValue.AudiogramAc: communication.GetAudiogramAc(); break;
                case DigitalAssistantValue.ReceiverTypePreset: communication.GetReceiverTypePreset(); break;
                default: communication.GetExperienceLevel(); break;
            }

            return communication.SerializeFapiCommunicationRequest();
        }

        public override object Deserialize()
        {
            var viewer = GetFapiSettingsViewer().SelectService<SettingViewer_1_0>();
            switch (_value)
            {
                case DigitalAssistantValue.Available:
                    return viewer.DigitalAssistantAvailable.Value.ToBool();
                case DigitalAssistantValue.Guid:
                    // The identifier comes as a byte vector; 16 bytes form a Guid.
                    var bytes = viewer.DigitalAssistantGuid.GetElements().Select(b => (byte)b).ToArray();
                    return bytes.Length == 16 ? new Guid(bytes).ToString() : BitConverter.ToString(bytes);
                case DigitalAssistantValue.FourBandLevelMeter:
                    // Element n is the level of Band(n+1).
                    return new FourBandLevelMeter
                    {
                        FourBandLevels = viewer.FourBandLevelMeter.GetElements()
                            .Select((level, index) => new { Band = (FourBandLevel)(index + 1), Level = (int)level })
                            .ToDictionary(x => x.Band, x => x.Level)
                    };
                case DigitalAssistantValue.AcpEarHook:
                    return (int)viewer.AcpEarHook.Value;
                case DigitalAssistantValue.AcpEarMold:
                    return (int)viewer.AcpEarMold.Value;
                case DigitalAssistantValue.AcpVent:
                    return (int)viewer.AcpVent.Value;
                case DigitalAssistantValue.AudiogramDataAvailable:
                    return viewer.AudiogramDataAvailable.Value.ToBool();
                case DigitalAssistantValue.AudiogramAc:
                    // Element n is the threshold at the n-th frequency point (250 Hz first).
                    return new AudiogramAirCondition
                    {
                        AirConditioningValues = viewer.AudiogramAc.GetElements()
                            .Select((level, index) => new { Point = (AirConditionFrequencyPoints)index, Level = (int)level })
                            .ToDictionary(x => x.Point, x => x.Level)
                    };
                case DigitalAssistantValue.ReceiverTypePreset:
                    return (int)viewer.ReceiverTypePreset.Value;
                default:
                    return (int)viewer.ExperienceLevel.Value;
            }
        }
    }

    /// <summary>Reads the physical gains (as a GainValueCollection) or the broadband gain limit (ChannelGain 3.1, else 3.3).</summary>
    internal class GetChannelGainValueFapiCommand : FapiHiCommandBase
    {
        private readonly bool _physicalGains;
        private readonly Version _channelGainContractVersion;

        public GetChannelGainValueFapiCommand(bool physicalGains, IUnknownStepCallback unknownStepCallback) : base(unknownStepCallback)
        {
            _physicalGains = physicalGains;
            _channelGainContractVersion = FapiRepository.GetContractVersion(FapiAccessLayer.ProductFapiService.ChannelGain.Service.Id);
        }

        protected override FapiRequest InitFapiRequest()
        {
            if (_channelGainContractVersion.Equals(new Version(3, 1)))
            {
                var communication31 = CreateFapiCommunication().AsReadOnlySetting().SelectService<FapiAccessLayer.ProductFapiService.ChannelGain.Communication_3_1>();
                return (_physicalGains ? communication31.GetPhysicalGains() : communication31.GetBroadbandGainLimit()).SerializeFapiCommunicationRequest();
            }

            var communication = CreateFapiCommunication().AsReadOnlySetting().SelectService<FapiAccessLayer.ProductFapiService.ChannelGain.Communication_3_3>();
            return (_physicalGains ? communication.GetPhysicalGains() : communication.GetBroadbandGainLimit()).SerializeFapiCommunicationRequest();
        }

        public override object Deserialize()
        {
            ReadOnlyNumberVectorParameterAccessor gains;
            ReadOnlyNumberParameterAccessor limit;
            if (_channelGainContractVersion.Equals(new Version(3, 1)))
            {
                var viewer31 = GetFapiSettingsViewer().SelectService<FapiAccessLayer.ProductFapiService.ChannelGain.SettingViewer_3_1>();
                gains = viewer31.PhysicalGains;
                limit = viewer31.BroadbandGainLimit;
            }
            else
            {
                var viewer = GetFapiSettingsViewer().SelectService<FapiAccessLayer.ProductFapiService.ChannelGain.SettingViewer_3_3>();
                gains = viewer.PhysicalGains;
                limit = viewer.BroadbandGainLimit;
            }

            if (!_physicalGains)
            {
                return (int)limit.Value;
            }

            return new GainValueCollection { GainValues = gains.GetElements().Select(g => GainValue.Create((int)g)).ToList() };
        }
    }

    /// <summary>Reads the brand identifier of the hearing aid (GeneralHearingInstrumentDescription 3.1).</summary>
    internal class GetBrandIdentifierFapiCommand : FapiHiCommandBase
    {
        public GetBrandIdentifierFapiCommand(IUnknownStepCallback unknownStepCallback) : base(unknownStepCallback)
        {
        }

        protected override FapiRequest InitFapiRequest()
        {
            return CreateFapiCommunication().AsReadOnlySetting()
                .SelectService<FapiAccessLayer.ProductFapiService.GeneralHearingInstrumentDescription.Communication_3_1>()
                .GetBrandIdentifier().SerializeFapiCommunicationRequest();
        }

        public override object Deserialize()
        {
            return (int)GetFapiSettingsViewer()
                .SelectService<FapiAccessLayer.ProductFapiService.GeneralHearingInstrumentDescription.SettingViewer_3_1>()
                .BrandIdentifier.Value;
        }
    }

    /// <summary>Reads the system operation time in minutes: the logged time of all programs (Datalogging 9.3).</summary>
    internal class GetSystemOperationTimeFapiCommand : FapiHiCommandBase
    {
        public GetSystemOperationTimeFapiCommand(IUnknownStepCallback unknownStepCallback) : base(unknownStepCallback)
        {
        }

        protected override FapiRequest InitFapiRequest()
        {
            return CreateFapiCommunication().AsReadOnlySetting()
                .SelectService<FapiAccessLayer.ProductFapiService.Datalogging.Communication_9_3>()
                .GetDataLoggingTime().SerializeFapiCommunicationRequest();
        }

        public override object Deserialize()
        {
            return (uint)GetFapiSettingsViewer()
                .SelectService<FapiAccessLayer.ProductFapiService.Datalogging.SettingViewer_9_3>()
                .DataLoggingTime.GetElements().Sum(t => (long)t);
        }
    }
}
