// Generated FAPI access layer (service descriptions, request builders, setting viewers) for the
// services the app uses. Each member names its service parameter; the framework carries it.
using System.Collections.Generic;
using System.Linq;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;
using FapiAccessLayer.ProductFapiConfiguration.BabyBoomer;

namespace FapiAccessLayer.ProductFapiService.BabyBoomer
{
    public static class Service
    {
        public const int Id = 50;

        public const string Name = "BabyBoomer";
    }

    [ImplementsService(Name = "BabyBoomer", ID = Service.Id, Version = "1.0", IsReleased = true)]
    public class Communication_1_0 : FapiCommunication
    {
        public Communication_1_0 SetBabyBoomerAllowed(YesNoLowercaseStep value)
        {
            Write(new FapiParameterID(Service.Id, "BabyBoomerAllowed", FapiParameterType.ClientInput), null, value.ID);
            return this;
        }

        public Communication_1_0 SetBabyBoomerEnable(BabyBoomerEnableStep_1_0 value)
        {
            Write(new FapiParameterID(Service.Id, "BabyBoomerEnable", FapiParameterType.ClientInput), null, value.ID);
            return this;
        }

        public Communication_1_0 GetBabyBoomerAllowed()
        {
            Read(new FapiParameterID(Service.Id, "BabyBoomerAllowed", FapiParameterType.ClientInput));
            return this;
        }

        public Communication_1_0 GetBabyBoomerEnable()
        {
            Read(new FapiParameterID(Service.Id, "BabyBoomerEnable", FapiParameterType.ClientInput));
            return this;
        }
    }

    [ImplementsService(Name = "BabyBoomer", ID = Service.Id, Version = "1.0", IsReleased = true)]
    public class SettingViewer_1_0 : FapiSettingViewer
    {
        public SettingViewer_1_0(IUnknownStepCallback unknownStepCallback, FapiRequest fapiRequest) : base(fapiRequest, unknownStepCallback)
        {
            BabyBoomerAllowed = new ReadOnlyStepParameterAccessor<YesNoLowercaseStep>(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "BabyBoomerAllowed", FapiParameterType.ClientInput), YesNoLowercaseStep.Steps), unknownStepCallback);
            BabyBoomerEnable = new ReadOnlyStepParameterAccessor<BabyBoomerEnableStep_1_0>(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "BabyBoomerEnable", FapiParameterType.ClientInput), BabyBoomerEnableStep_1_0.Steps), unknownStepCallback);
        }

        public virtual ReadOnlyStepParameterAccessor<YesNoLowercaseStep> BabyBoomerAllowed { get; }

        public virtual ReadOnlyStepParameterAccessor<BabyBoomerEnableStep_1_0> BabyBoomerEnable { get; }
    }

    [ImplementsService(Name = "BabyBoomer", ID = Service.Id, Version = "3.0", IsReleased = true)]
    public class Communication_3_0 : FapiCommunication
    {
        public Communication_3_0 SetBoostModeAllowed(YesNoLowercaseStep value)
        {
            Write(new FapiParameterID(Service.Id, "BoostModeAllowed", FapiParameterType.ClientInput), null, value.ID);
            return this;
        }

        public Communication_3_0 SetRelaxModeAllowed(YesNoLowercaseStep value)
        {
            Write(new FapiParameterID(Service.Id, "RelaxModeAllowed", FapiParameterType.ClientInput), null, value.ID);
            return this;
        }

        public Communication_3_0 SendSetBabyBoomerCommand(CommandInput_BabyBoomerModeStep_3_0 mode)
        {
            Command(new FapiParameterID(Service.Id, "SetBabyBoomer", FapiParameterType.Command), mode.ID);
            return this;
        }

        public Communication_3_0 GetMaskModeAvailable(int programId)
        {
            Read(new FapiParameterID(Service.Id, "MaskModeAvailable", FapiParameterType.ClientOutput), programId);
            return this;
        }

        public Communication_3_0 GetBoostModeAllowed()
        {
            Read(new FapiParameterID(Service.Id, "BoostModeAllowed", FapiParameterType.ClientInput));
            return this;
        }

        public Communication_3_0 GetRelaxModeAllowed()
        {
            Read(new FapiParameterID(Service.Id, "RelaxModeAllowed", FapiParameterType.ClientInput));
            return this;
        }

        public Communication_3_0 GetBabyBoomerEnable()
        {
            Read(new FapiParameterID(Service.Id, "BabyBoomerEnable", FapiParameterType.ClientInput));
            return this;
        }
    }

    [ImplementsService(Name = "BabyBoomer", ID = Service.Id, Version = "3.0", IsReleased = true)]
    public class SettingViewer_3_0 : FapiSettingViewer
    {
        public SettingViewer_3_0(IUnknownStepCallback unknownStepCallback, FapiRequest fapiRequest) : base(fapiRequest, unknownStepCallback)
        {
            BoostModeAllowed = new ReadOnlyStepParameterAccessor<YesNoLowercaseStep>(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "BoostModeAllowed", FapiParameterType.ClientInput), YesNoLowercaseStep.Steps), unknownStepCallback);
            RelaxModeAllowed = new ReadOnlyStepParameterAccessor<YesNoLowercaseStep>(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "RelaxModeAllowed", FapiParameterType.ClientInput), YesNoLowercaseStep.Steps), unknownStepCallback);
            SetBabyBoomer = new ReadOnlyNumberCommandParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "SetBabyBoomer", FapiParameterType.Command)));
            MaskModeAvailable = new ReadOnlyProgramDependentStepParameterAccessor<YesNoStep>(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "MaskModeAvailable", FapiParameterType.ClientOutput), YesNoStep.Steps), unknownStepCallback);
            BabyBoomerEnable = new ReadOnlyStepParameterAccessor<CommandInput_BabyBoomerModeStep_3_0>(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "BabyBoomerEnable", FapiParameterType.ClientInput), CommandInput_BabyBoomerModeStep_3_0.Steps), unknownStepCallback);
        }

        public virtual ReadOnlyStepParameterAccessor<YesNoLowercaseStep> BoostModeAllowed { get; }

        public virtual ReadOnlyStepParameterAccessor<YesNoLowercaseStep> RelaxModeAllowed { get; }

        public virtual ReadOnlyNumberCommandParameterAccessor SetBabyBoomer { get; }

        public virtual ReadOnlyProgramDependentStepParameterAccessor<YesNoStep> MaskModeAvailable { get; }

        public virtual ReadOnlyStepParameterAccessor<CommandInput_BabyBoomerModeStep_3_0> BabyBoomerEnable { get; }
    }
}
