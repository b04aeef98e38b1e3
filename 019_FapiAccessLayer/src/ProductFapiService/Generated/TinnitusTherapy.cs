// Generated FAPI access layer (service descriptions, request builders, setting viewers) for the
// services the app uses. Each member names its service parameter; the framework carries it.
using System.Collections.Generic;
using System.Linq;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;
using FapiAccessLayer.ProductFapiConfiguration.TinnitusTherapy;

namespace FapiAccessLayer.ProductFapiService.TinnitusTherapy
{
    public static class Service
    {
        public const int Id = 17;

        public const string Name = "TinnitusTherapy";
    }

    [ImplementsService(Name = "TinnitusTherapy", ID = Service.Id, Version = "2.4", IsReleased = true)]
    public class Communication_2_4 : FapiCommunication
    {
        public Communication_2_4 SetTinnitusOceanEnable(OnOffLowercaseStep value, int programId)
        {
            Write(new FapiParameterID(Service.Id, "TinnitusOceanEnable", FapiParameterType.ClientInput), programId, value.ID);
            return this;
        }

        public Communication_2_4 SetTinnitusNoiserMicEnable(OnOffLowercaseStep value, int programId)
        {
            Write(new FapiParameterID(Service.Id, "TinnitusNoiserMicEnable", FapiParameterType.ClientInput), programId, value.ID);
            return this;
        }

        public Communication_2_4 SetTinnitusOceanSetting(TinnitusOceanSettingStep_2_4 value, int programId)
        {
            Write(new FapiParameterID(Service.Id, "TinnitusOceanSetting", FapiParameterType.ClientInput), programId, value.ID);
            return this;
        }

        public Communication_2_4 SetTinnitusOceanSync(TinnitusOceanSyncStep_2_4 value)
        {
            Write(new FapiParameterID(Service.Id, "TinnitusOceanSync", FapiParameterType.ClientInput), null, value.ID);
            return this;
        }

        public Communication_2_4 GetTinnitusOceanEnable(int programId)
        {
            Read(new FapiParameterID(Service.Id, "TinnitusOceanEnable", FapiParameterType.ClientInput), programId);
            return this;
        }

        public Communication_2_4 GetTinnitusNoiserMicEnable(int programId)
        {
            Read(new FapiParameterID(Service.Id, "TinnitusNoiserMicEnable", FapiParameterType.ClientInput), programId);
            return this;
        }

        public Communication_2_4 GetTinnitusOceanSetting(int programId)
        {
            Read(new FapiParameterID(Service.Id, "TinnitusOceanSetting", FapiParameterType.ClientInput), programId);
            return this;
        }

        public Communication_2_4 GetTinnitusOceanSync()
        {
            Read(new FapiParameterID(Service.Id, "TinnitusOceanSync", FapiParameterType.ClientInput));
            return this;
        }

        public Communication_2_4 SetTinnitusNoiserEnable(OnOffLowercaseStep value, int programId)
        {
            Write(new FapiParameterID(Service.Id, "TinnitusNoiserEnable", FapiParameterType.ClientInput), programId, value.ID);
            return this;
        }

        public Communication_2_4 GetTinnitusNoiserEnable(int programId)
        {
            Read(new FapiParameterID(Service.Id, "TinnitusNoiserEnable", FapiParameterType.ClientInput), programId);
            return this;
        }

        public Communication_2_4 SetTinnitusMasterGain(double value, int programId)
        {
            Write(new FapiParameterID(Service.Id, "TinnitusMasterGain", FapiParameterType.ClientInput), programId, value);
            return this;
        }

        public Communication_2_4 GetTinnitusMasterGain(int programId)
        {
            Read(new FapiParameterID(Service.Id, "TinnitusMasterGain", FapiParameterType.ClientInput), programId);
            return this;
        }

        public Communication_2_4 SetTinnitusNoisePreset(TinnitusNoisePresetStep_2_4 value, int programId)
        {
            Write(new FapiParameterID(Service.Id, "TinnitusNoisePreset", FapiParameterType.ClientInput), programId, value.ID);
            return this;
        }

        public Communication_2_4 GetTinnitusNoisePreset(int programId)
        {
            Read(new FapiParameterID(Service.Id, "TinnitusNoisePreset", FapiParameterType.ClientInput), programId);
            return this;
        }
    }

    [ImplementsService(Name = "TinnitusTherapy", ID = Service.Id, Version = "2.4", IsReleased = true)]
    public class SettingViewer_2_4 : FapiSettingViewer
    {
        public SettingViewer_2_4(IUnknownStepCallback unknownStepCallback, FapiRequest fapiRequest) : base(fapiRequest, unknownStepCallback)
        {
            TinnitusOceanEnable = new ReadOnlyProgramDependentStepParameterAccessor<OnOffLowercaseStep>(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "TinnitusOceanEnable", FapiParameterType.ClientInput), OnOffLowercaseStep.Steps), unknownStepCallback);
            TinnitusNoiserMicEnable = new ReadOnlyProgramDependentStepParameterAccessor<OnOffLowercaseStep>(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "TinnitusNoiserMicEnable", FapiParameterType.ClientInput), OnOffLowercaseStep.Steps), unknownStepCallback);
            TinnitusOceanSetting = new ReadOnlyProgramDependentStepParameterAccessor<TinnitusOceanSettingStep_2_4>(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "TinnitusOceanSetting", FapiParameterType.ClientInput), TinnitusOceanSettingStep_2_4.Steps), unknownStepCallback);
            TinnitusOceanSync = new ReadOnlyStepParameterAccessor<TinnitusOceanSyncStep_2_4>(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "TinnitusOceanSync", FapiParameterType.ClientInput), TinnitusOceanSyncStep_2_4.Steps), unknownStepCallback);
            TinnitusNoiserEnable = new ReadOnlyProgramDependentStepParameterAccessor<OnOffLowercaseStep>(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "TinnitusNoiserEnable", FapiParameterType.ClientInput), OnOffLowercaseStep.Steps), unknownStepCallback);
            TinnitusMasterGain = new ReadOnlyProgramDependentNumberParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "TinnitusMasterGain", FapiParameterType.ClientInput)));
            TinnitusNoisePreset = new ReadOnlyProgramDependentStepParameterAccessor<TinnitusNoisePresetStep_2_4>(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "TinnitusNoisePreset", FapiParameterType.ClientInput), TinnitusNoisePresetStep_2_4.Steps), unknownStepCallback);
        }

        public virtual ReadOnlyProgramDependentStepParameterAccessor<OnOffLowercaseStep> TinnitusOceanEnable { get; }

        public virtual ReadOnlyProgramDependentStepParameterAccessor<OnOffLowercaseStep> TinnitusNoiserMicEnable { get; }

        public virtual ReadOnlyProgramDependentStepParameterAccessor<TinnitusOceanSettingStep_2_4> TinnitusOceanSetting { get; }

        public virtual ReadOnlyStepParameterAccessor<TinnitusOceanSyncStep_2_4> TinnitusOceanSync { get; }

        public virtual ReadOnlyProgramDependentStepParameterAccessor<OnOffLowercaseStep> TinnitusNoiserEnable { get; }

        public virtual ReadOnlyProgramDependentNumberParameterAccessor TinnitusMasterGain { get; }

        public virtual ReadOnlyProgramDependentStepParameterAccessor<TinnitusNoisePresetStep_2_4> TinnitusNoisePreset { get; }
    }

    [ImplementsService(Name = "TinnitusTherapy", ID = Service.Id, Version = "3.1", IsReleased = true)]
    public class Communication_3_1 : FapiCommunication
    {
        public Communication_3_1 SetTinnitusOceanEnable(OnOffLowercaseStep value, int programId)
        {
            Write(new FapiParameterID(Service.Id, "TinnitusOceanEnable", FapiParameterType.ClientInput), programId, value.ID);
            return this;
        }

        public Communication_3_1 SetTinnitusNoiserMicEnable(OnOffLowercaseStep value, int programId)
        {
            Write(new FapiParameterID(Service.Id, "TinnitusNoiserMicEnable", FapiParameterType.ClientInput), programId, value.ID);
            return this;
        }

        public Communication_3_1 SetTinnitusOceanSetting(TinnitusOceanSettingStep_3_1 value, int programId)
        {
            Write(new FapiParameterID(Service.Id, "TinnitusOceanSetting", FapiParameterType.ClientInput), programId, value.ID);
            return this;
        }

        public Communication_3_1 SetTinnitusOceanSync(TinnitusOceanSyncStep_3_1 value)
        {
            Write(new FapiParameterID(Service.Id, "TinnitusOceanSync", FapiParameterType.ClientInput), null, value.ID);
            return this;
        }

        public Communication_3_1 GetTinnitusOceanEnable(int programId)
        {
            Read(new FapiParameterID(Service.Id, "TinnitusOceanEnable", FapiParameterType.ClientInput), programId);
            return this;
        }

        public Communication_3_1 GetTinnitusNoiserMicEnable(int programId)
        {
            Read(new FapiParameterID(Service.Id, "TinnitusNoiserMicEnable", FapiParameterType.ClientInput), programId);
            return this;
        }

        public Communication_3_1 GetTinnitusOceanSetting(int programId)
        {
            Read(new FapiParameterID(Service.Id, "TinnitusOceanSetting", FapiParameterType.ClientInput), programId);
            return this;
        }

        public Communication_3_1 GetTinnitusOceanSync()
        {
            Read(new FapiParameterID(Service.Id, "TinnitusOceanSync", FapiParameterType.ClientInput));
            return this;
        }

        public Communication_3_1 SetTinnitusNoiserEnable(OnOffLowercaseStep value, int programId)
        {
            Write(new FapiParameterID(Service.Id, "TinnitusNoiserEnable", FapiParameterType.ClientInput), programId, value.ID);
            return this;
        }

        public Communication_3_1 GetTinnitusNoiserEnable(int programId)
        {
            Read(new FapiParameterID(Service.Id, "TinnitusNoiserEnable", FapiParameterType.ClientInput), programId);
            return this;
        }

        public Communication_3_1 SetTinnitusMasterGain(double value, int programId)
        {
            Write(new FapiParameterID(Service.Id, "TinnitusMasterGain", FapiParameterType.ClientInput), programId, value);
            return this;
        }

        public Communication_3_1 GetTinnitusMasterGain(int programId)
        {
            Read(new FapiParameterID(Service.Id, "TinnitusMasterGain", FapiParameterType.ClientInput), programId);
            return this;
        }

        public Communication_3_1 SetTinnitusNoisePreset(TinnitusNoisePresetStep_3_1 value, int programId)
        {
            Write(new FapiParameterID(Service.Id, "TinnitusNoisePreset", FapiParameterType.ClientInput), programId, value.ID);
            return this;
        }

        public Communication_3_1 GetTinnitusNoisePreset(int programId)
        {
            Read(new FapiParameterID(Service.Id, "TinnitusNoisePreset", FapiParameterType.ClientInput), programId);
            return this;
        }
    }

    [ImplementsService(Name = "TinnitusTherapy", ID = Service.Id, Version = "3.1", IsReleased = true)]
    public class SettingViewer_3_1 : FapiSettingViewer
    {
        public SettingViewer_3_1(IUnknownStepCallback unknownStepCallback, FapiRequest fapiRequest) : base(fapiRequest, unknownStepCallback)
        {
            TinnitusOceanEnable = new ReadOnlyProgramDependentStepParameterAccessor<OnOffLowercaseStep>(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "TinnitusOceanEnable", FapiParameterType.ClientInput), OnOffLowercaseStep.Steps), unknownStepCallback);
            TinnitusNoiserMicEnable = new ReadOnlyProgramDependentStepParameterAccessor<OnOffLowercaseStep>(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "TinnitusNoiserMicEnable", FapiParameterType.ClientInput), OnOffLowercaseStep.Steps), unknownStepCallback);
            TinnitusOceanSetting = new ReadOnlyProgramDependentStepParameterAccessor<TinnitusOceanSettingStep_3_1>(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "TinnitusOceanSetting", FapiParameterType.ClientInput), TinnitusOceanSettingStep_3_1.Steps), unknownStepCallback);
            TinnitusOceanSync = new ReadOnlyStepParameterAccessor<TinnitusOceanSyncStep_3_1>(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "TinnitusOceanSync", FapiParameterType.ClientInput), TinnitusOceanSyncStep_3_1.Steps), unknownStepCallback);
            TinnitusNoiserEnable = new ReadOnlyProgramDependentStepParameterAccessor<OnOffLowercaseStep>(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "TinnitusNoiserEnable", FapiParameterType.ClientInput), OnOffLowercaseStep.Steps), unknownStepCallback);
            TinnitusMasterGain = new ReadOnlyProgramDependentNumberParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "TinnitusMasterGain", FapiParameterType.ClientInput)));
            TinnitusNoisePreset = new ReadOnlyProgramDependentStepParameterAccessor<TinnitusNoisePresetStep_3_1>(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "TinnitusNoisePreset", FapiParameterType.ClientInput), TinnitusNoisePresetStep_3_1.Steps), unknownStepCallback);
        }

        public virtual ReadOnlyProgramDependentStepParameterAccessor<OnOffLowercaseStep> TinnitusOceanEnable { get; }

        public virtual ReadOnlyProgramDependentStepParameterAccessor<OnOffLowercaseStep> TinnitusNoiserMicEnable { get; }

        public virtual ReadOnlyProgramDependentStepParameterAccessor<TinnitusOceanSettingStep_3_1> TinnitusOceanSetting { get; }

        public virtual ReadOnlyStepParameterAccessor<TinnitusOceanSyncStep_3_1> TinnitusOceanSync { get; }

        public virtual ReadOnlyProgramDependentStepParameterAccessor<OnOffLowercaseStep> TinnitusNoiserEnable { get; }

        public virtual ReadOnlyProgramDependentNumberParameterAccessor TinnitusMasterGain { get; }

        public virtual ReadOnlyProgramDependentStepParameterAccessor<TinnitusNoisePresetStep_3_1> TinnitusNoisePreset { get; }
    }
}
