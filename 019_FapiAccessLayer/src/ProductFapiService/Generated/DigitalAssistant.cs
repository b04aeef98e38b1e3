// Generated FAPI access layer (service descriptions, request builders, setting viewers) for the
// services the app uses. Each member names its service parameter; the framework carries it.
using System.Collections.Generic;
using System.Linq;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;

namespace FapiAccessLayer.ProductFapiService.DigitalAssistant
{
    public static class Service
    {
        public const int Id = 5;

        public const string Name = "DigitalAssistant";
    }

    [ImplementsService(Name = "DigitalAssistant", ID = Service.Id, Version = "1.0", IsReleased = true)]
    public class Communication_1_0 : FapiCommunication
    {
        public Communication_1_0 SetDigitalAssistantSettingsChanged(bool value)
        {
            Write(new FapiParameterID(Service.Id, "DigitalAssistantSettingsChanged", FapiParameterType.ClientInput), null, value ? 1 : 0);
            return this;
        }

        public Communication_1_0 GetDigitalAssistantSettingsChanged()
        {
            Read(new FapiParameterID(Service.Id, "DigitalAssistantSettingsChanged", FapiParameterType.ClientInput));
            return this;
        }

        public Communication_1_0 GetDigitalAssistantAvailable()
        {
            Read(new FapiParameterID(Service.Id, "DigitalAssistantAvailable", FapiParameterType.ClientOutput));
            return this;
        }

        public Communication_1_0 GetDigitalAssistantGuid()
        {
            Read(new FapiParameterID(Service.Id, "DigitalAssistantGuid", FapiParameterType.ClientOutput));
            return this;
        }

        public Communication_1_0 GetFourBandLevelMeter()
        {
            Read(new FapiParameterID(Service.Id, "FourBandLevelMeter", FapiParameterType.ClientOutput));
            return this;
        }

        public Communication_1_0 GetAcpEarHook()
        {
            Read(new FapiParameterID(Service.Id, "AcpEarHook", FapiParameterType.ClientOutput));
            return this;
        }

        public Communication_1_0 GetAcpEarMold()
        {
            Read(new FapiParameterID(Service.Id, "AcpEarMold", FapiParameterType.ClientOutput));
            return this;
        }

        public Communication_1_0 GetAcpVent()
        {
            Read(new FapiParameterID(Service.Id, "AcpVent", FapiParameterType.ClientOutput));
            return this;
        }

        public Communication_1_0 GetAudiogramDataAvailable()
        {
            Read(new FapiParameterID(Service.Id, "AudiogramDataAvailable", FapiParameterType.ClientOutput));
            return this;
        }

        public Communication_1_0 GetAudiogramAc()
        {
            Read(new FapiParameterID(Service.Id, "AudiogramAc", FapiParameterType.ClientOutput));
            return this;
        }

        public Communication_1_0 GetReceiverTypePreset()
        {
            Read(new FapiParameterID(Service.Id, "ReceiverTypePreset", FapiParameterType.ClientOutput));
            return this;
        }

        public Communication_1_0 GetExperienceLevel()
        {
            Read(new FapiParameterID(Service.Id, "ExperienceLevel", FapiParameterType.ClientOutput));
            return this;
        }
    }

    [ImplementsService(Name = "DigitalAssistant", ID = Service.Id, Version = "1.0", IsReleased = true)]
    public class SettingViewer_1_0 : FapiSettingViewer
    {
        public SettingViewer_1_0(IUnknownStepCallback unknownStepCallback, FapiRequest fapiRequest) : base(fapiRequest, unknownStepCallback)
        {
            DigitalAssistantSettingsChanged = new ReadOnlyStepParameterAccessor<YesNoStep>(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "DigitalAssistantSettingsChanged", FapiParameterType.ClientInput), YesNoStep.Steps), unknownStepCallback);
            DigitalAssistantAvailable = new ReadOnlyStepParameterAccessor<YesNoStep>(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "DigitalAssistantAvailable", FapiParameterType.ClientOutput), YesNoStep.Steps), unknownStepCallback);
            DigitalAssistantGuid = new ReadOnlyNumberVectorParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "DigitalAssistantGuid", FapiParameterType.ClientOutput)));
            FourBandLevelMeter = new ReadOnlyNumberVectorParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "FourBandLevelMeter", FapiParameterType.ClientOutput)));
            AcpEarHook = new ReadOnlyNumberParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "AcpEarHook", FapiParameterType.ClientOutput)));
            AcpEarMold = new ReadOnlyNumberParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "AcpEarMold", FapiParameterType.ClientOutput)));
            AcpVent = new ReadOnlyNumberParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "AcpVent", FapiParameterType.ClientOutput)));
            AudiogramDataAvailable = new ReadOnlyStepParameterAccessor<YesNoStep>(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "AudiogramDataAvailable", FapiParameterType.ClientOutput), YesNoStep.Steps), unknownStepCallback);
            AudiogramAc = new ReadOnlyNumberVectorParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "AudiogramAc", FapiParameterType.ClientOutput)));
            ReceiverTypePreset = new ReadOnlyNumberParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "ReceiverTypePreset", FapiParameterType.ClientOutput)));
            ExperienceLevel = new ReadOnlyNumberParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "ExperienceLevel", FapiParameterType.ClientOutput)));
        }

        public virtual ReadOnlyStepParameterAccessor<YesNoStep> DigitalAssistantSettingsChanged { get; }

        public virtual ReadOnlyStepParameterAccessor<YesNoStep> DigitalAssistantAvailable { get; }

        public virtual ReadOnlyNumberVectorParameterAccessor DigitalAssistantGuid { get; }

        public virtual ReadOnlyNumberVectorParameterAccessor FourBandLevelMeter { get; }

        public virtual ReadOnlyNumberParameterAccessor AcpEarHook { get; }

        public virtual ReadOnlyNumberParameterAccessor AcpEarMold { get; }

        public virtual ReadOnlyNumberParameterAccessor AcpVent { get; }

        public virtual ReadOnlyStepParameterAccessor<YesNoStep> AudiogramDataAvailable { get; }

        public virtual ReadOnlyNumberVectorParameterAccessor AudiogramAc { get; }

        public virtual ReadOnlyNumberParameterAccessor ReceiverTypePreset { get; }

        public virtual ReadOnlyNumberParameterAccessor ExperienceLevel { get; }
    }
}
