// Generated FAPI access layer (service descriptions, request builders, setting viewers) for the
// services the app uses. Each member names its service parameter; the framework carries it.
using System.Collections.Generic;
using System.Linq;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;
using FapiAccessLayer.ProductFapiConfiguration.NaturalFocus;

namespace FapiAccessLayer.ProductFapiService.NaturalFocus
{
    public static class Service
    {
        public const int Id = 11;

        public const string Name = "NaturalFocus";
    }

    [ImplementsService(Name = "NaturalFocus", ID = Service.Id, Version = "2.0", IsReleased = true)]
    public class Communication_2_0 : FapiCommunication
    {
        public Communication_2_0 GetNaturalFocusAvailable()
        {
            Read(new FapiParameterID(Service.Id, "NaturalFocusAvailable", FapiParameterType.ClientOutput));
            return this;
        }

        public Communication_2_0 SetNaturalFocusStrengthPreset(NaturalFocusStrengthPresetStep_2_0 value)
        {
            Write(new FapiParameterID(Service.Id, "NaturalFocusStrengthPreset", FapiParameterType.ClientInput), null, value.ID);
            return this;
        }

        public Communication_2_0 GetNaturalFocusStrengthPreset()
        {
            Read(new FapiParameterID(Service.Id, "NaturalFocusStrengthPreset", FapiParameterType.ClientInput));
            return this;
        }
    }

    [ImplementsService(Name = "NaturalFocus", ID = Service.Id, Version = "2.0", IsReleased = true)]
    public class SettingViewer_2_0 : FapiSettingViewer
    {
        public SettingViewer_2_0(IUnknownStepCallback unknownStepCallback, FapiRequest fapiRequest) : base(fapiRequest, unknownStepCallback)
        {
            NaturalFocusAvailable = new ReadOnlyStepParameterAccessor<YesNoStep>(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "NaturalFocusAvailable", FapiParameterType.ClientOutput), YesNoStep.Steps), unknownStepCallback);
            NaturalFocusStrengthPreset = new ReadOnlyStepParameterAccessor<NaturalFocusStrengthPresetStep_2_0>(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "NaturalFocusStrengthPreset", FapiParameterType.ClientInput), NaturalFocusStrengthPresetStep_2_0.Steps), unknownStepCallback);
        }

        public virtual ReadOnlyStepParameterAccessor<YesNoStep> NaturalFocusAvailable { get; }

        public virtual ReadOnlyStepParameterAccessor<NaturalFocusStrengthPresetStep_2_0> NaturalFocusStrengthPreset { get; }
    }

    [ImplementsService(Name = "NaturalFocus", ID = Service.Id, Version = "2.1", IsReleased = true)]
    public class Communication_2_1 : FapiCommunication
    {
        public Communication_2_1 GetNaturalFocusAvailable()
        {
            Read(new FapiParameterID(Service.Id, "NaturalFocusAvailable", FapiParameterType.ClientOutput));
            return this;
        }

        public Communication_2_1 SetNaturalFocusStrengthPreset(NaturalFocusStrengthPresetStep_2_1 value)
        {
            Write(new FapiParameterID(Service.Id, "NaturalFocusStrengthPreset", FapiParameterType.ClientInput), null, value.ID);
            return this;
        }

        public Communication_2_1 GetNaturalFocusStrengthPreset()
        {
            Read(new FapiParameterID(Service.Id, "NaturalFocusStrengthPreset", FapiParameterType.ClientInput));
            return this;
        }
    }

    [ImplementsService(Name = "NaturalFocus", ID = Service.Id, Version = "2.1", IsReleased = true)]
    public class SettingViewer_2_1 : FapiSettingViewer
    {
        public SettingViewer_2_1(IUnknownStepCallback unknownStepCallback, FapiRequest fapiRequest) : base(fapiRequest, unknownStepCallback)
        {
            NaturalFocusAvailable = new ReadOnlyStepParameterAccessor<YesNoStep>(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "NaturalFocusAvailable", FapiParameterType.ClientOutput), YesNoStep.Steps), unknownStepCallback);
            NaturalFocusStrengthPreset = new ReadOnlyStepParameterAccessor<NaturalFocusStrengthPresetStep_2_1>(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "NaturalFocusStrengthPreset", FapiParameterType.ClientInput), NaturalFocusStrengthPresetStep_2_1.Steps), unknownStepCallback);
        }

        public virtual ReadOnlyStepParameterAccessor<YesNoStep> NaturalFocusAvailable { get; }

        public virtual ReadOnlyStepParameterAccessor<NaturalFocusStrengthPresetStep_2_1> NaturalFocusStrengthPreset { get; }
    }
}
