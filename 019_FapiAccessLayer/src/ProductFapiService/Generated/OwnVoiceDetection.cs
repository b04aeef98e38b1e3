// Generated FAPI access layer (service descriptions, request builders, setting viewers) for the
// services the app uses. Each member names its service parameter; the framework carries it.
using System.Collections.Generic;
using System.Linq;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;
using FapiAccessLayer.ProductFapiConfiguration.OwnVoiceDetection;

namespace FapiAccessLayer.ProductFapiService.OwnVoiceDetection
{
    public static class Service
    {
        public const int Id = 12;

        public const string Name = "OwnVoiceDetection";
    }

    [ImplementsService(Name = "OwnVoiceDetection", ID = Service.Id, Version = "3.0", IsReleased = true)]
    public class Communication_3_0 : FapiCommunication
    {
        public Communication_3_0 GetOvdApplicationEnable(int programId)
        {
            Read(new FapiParameterID(Service.Id, "OvdApplicationEnable", FapiParameterType.ClientInput), programId);
            return this;
        }

        public Communication_3_0 SetOvdStrength(OvdStrengthStep_3_0 value)
        {
            Write(new FapiParameterID(Service.Id, "OvdStrength", FapiParameterType.ClientInput), null, value.ID);
            return this;
        }

        public Communication_3_0 GetOvdStrength()
        {
            Read(new FapiParameterID(Service.Id, "OvdStrength", FapiParameterType.ClientInput));
            return this;
        }

        public Communication_3_0 GetOvdTrainingSuccessful()
        {
            Read(new FapiParameterID(Service.Id, "OvdTrainingSuccessful", FapiParameterType.ClientOutput));
            return this;
        }
    }

    [ImplementsService(Name = "OwnVoiceDetection", ID = Service.Id, Version = "3.0", IsReleased = true)]
    public class SettingViewer_3_0 : FapiSettingViewer
    {
        public SettingViewer_3_0(IUnknownStepCallback unknownStepCallback, FapiRequest fapiRequest) : base(fapiRequest, unknownStepCallback)
        {
            OvdApplicationEnable = new ReadOnlyProgramDependentStepParameterAccessor<OnOffStep>(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "OvdApplicationEnable", FapiParameterType.ClientInput), OnOffStep.Steps), unknownStepCallback);
            OvdStrength = new ReadOnlyStepParameterAccessor<OvdStrengthStep_3_0>(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "OvdStrength", FapiParameterType.ClientInput), OvdStrengthStep_3_0.Steps), unknownStepCallback);
            OvdTrainingSuccessful = new ReadOnlyStepParameterAccessor<YesNoStep>(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "OvdTrainingSuccessful", FapiParameterType.ClientOutput), YesNoStep.Steps), unknownStepCallback);
        }

        public virtual ReadOnlyProgramDependentStepParameterAccessor<OnOffStep> OvdApplicationEnable { get; }

        public virtual ReadOnlyStepParameterAccessor<OvdStrengthStep_3_0> OvdStrength { get; }

        public virtual ReadOnlyStepParameterAccessor<YesNoStep> OvdTrainingSuccessful { get; }
    }
}
