// Generated FAPI access layer (service descriptions, request builders, setting viewers) for the
// services the app uses. Each member names its service parameter; the framework carries it.
using System.Collections.Generic;
using System.Linq;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;
using FapiAccessLayer.ProductFapiConfiguration.MicMode;

namespace FapiAccessLayer.ProductFapiService.MicMode
{
    public static class Service
    {
        public const int Id = 10;

        public const string Name = "MicMode";
    }

    public abstract class MicModeCommunication<TSelf> : FapiCommunication where TSelf : MicModeCommunication<TSelf>
    {
        public TSelf GetMicEnable(int programId)
        {
            Read(new FapiParameterID(Service.Id, "MicEnable", FapiParameterType.ClientInput), programId);
            return (TSelf)this;
        }

        public TSelf GetMicMode(int programId)
        {
            Read(new FapiParameterID(Service.Id, "MicMode", FapiParameterType.ClientInput), programId);
            return (TSelf)this;
        }

        public TSelf GetNfcNotAvailable()
        {
            Read(new FapiParameterID(Service.Id, "NfcNotAvailable", FapiParameterType.ClientOutput));
            return (TSelf)this;
        }
    }

    [ImplementsService(Name = "MicMode", ID = Service.Id, Version = "3.0", IsReleased = true)]
    public class Communication_3_0 : MicModeCommunication<Communication_3_0>
    {
    }

    [ImplementsService(Name = "MicMode", ID = Service.Id, Version = "3.0", IsReleased = true)]
    public class SettingViewer_3_0 : FapiSettingViewer
    {
        public SettingViewer_3_0(IUnknownStepCallback unknownStepCallback, FapiRequest fapiRequest) : base(fapiRequest, unknownStepCallback)
        {
            MicEnable = new ReadOnlyProgramDependentStepParameterAccessor<OnOffStep>(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "MicEnable", FapiParameterType.ClientInput), OnOffStep.Steps), unknownStepCallback);
            MicMode = new ReadOnlyProgramDependentStepParameterAccessor<MicModeStep_3_0>(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "MicMode", FapiParameterType.ClientInput), MicModeStep_3_0.Steps), unknownStepCallback);
            NfcNotAvailable = new ReadOnlyStepParameterAccessor<NfcNotAvailableStep_3_0>(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "NfcNotAvailable", FapiParameterType.ClientOutput), NfcNotAvailableStep_3_0.Steps), unknownStepCallback);
        }

        public virtual ReadOnlyProgramDependentStepParameterAccessor<OnOffStep> MicEnable { get; }

        public virtual ReadOnlyProgramDependentStepParameterAccessor<MicModeStep_3_0> MicMode { get; }

        public virtual ReadOnlyStepParameterAccessor<NfcNotAvailableStep_3_0> NfcNotAvailable { get; }
    }

    [ImplementsService(Name = "MicMode", ID = Service.Id, Version = "6.0", IsReleased = true)]
    public class Communication_6_0 : MicModeCommunication<Communication_6_0>
    {
    }

    [ImplementsService(Name = "MicMode", ID = Service.Id, Version = "6.0", IsReleased = true)]
    public class SettingViewer_6_0 : FapiSettingViewer
    {
        public SettingViewer_6_0(IUnknownStepCallback unknownStepCallback, FapiRequest fapiRequest) : base(fapiRequest, unknownStepCallback)
        {
            MicEnable = new ReadOnlyProgramDependentStepParameterAccessor<OnOffStep>(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "MicEnable", FapiParameterType.ClientInput), OnOffStep.Steps), unknownStepCallback);
            MicMode = new ReadOnlyProgramDependentStepParameterAccessor<MicModeStep_6_0>(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "MicMode", FapiParameterType.ClientInput), MicModeStep_6_0.Steps), unknownStepCallback);
            NfcNotAvailable = new ReadOnlyStepParameterAccessor<NfcNotAvailableStep_6_0>(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "NfcNotAvailable", FapiParameterType.ClientOutput), NfcNotAvailableStep_6_0.Steps), unknownStepCallback);
        }

        public virtual ReadOnlyProgramDependentStepParameterAccessor<OnOffStep> MicEnable { get; }

        public virtual ReadOnlyProgramDependentStepParameterAccessor<MicModeStep_6_0> MicMode { get; }

        public virtual ReadOnlyStepParameterAccessor<NfcNotAvailableStep_6_0> NfcNotAvailable { get; }
    }
}
