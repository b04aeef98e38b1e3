// Generated FAPI access layer (service descriptions, request builders, setting viewers) for the
// services the app uses. Each member names its service parameter; the framework carries it.
using System.Collections.Generic;
using System.Linq;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;

namespace FapiAccessLayer.ProductFapiService.ManualSteerableBeam
{
    public static class Service
    {
        public const int Id = 9;

        public const string Name = "ManualSteerableBeam";
    }

    [ImplementsService(Name = "ManualSteerableBeam", ID = Service.Id, Version = "1.0", IsReleased = true)]
    public class Communication_1_0 : FapiCommunication
    {
        public Communication_1_0 GetMsbmActive()
        {
            Read(new FapiParameterID(Service.Id, "MsbmActive", FapiParameterType.ClientOutput));
            return this;
        }

        public Communication_1_0 GetMsbmAllowed()
        {
            Read(new FapiParameterID(Service.Id, "MsbmAllowed", FapiParameterType.ClientOutput));
            return this;
        }

        public Communication_1_0 GetMsbmCurrentDirection()
        {
            Read(new FapiParameterID(Service.Id, "MsbmCurrentDirection", FapiParameterType.ClientOutput));
            return this;
        }

        public Communication_1_0 SendMsbmSetDirectionCommand(double direction)
        {
            Command(new FapiParameterID(Service.Id, "MsbmSetDirection", FapiParameterType.Command), direction);
            return this;
        }

        public Communication_1_0 SendMsbmOffCommand()
        {
            Command(new FapiParameterID(Service.Id, "MsbmOff", FapiParameterType.Command));
            return this;
        }
    }

    [ImplementsService(Name = "ManualSteerableBeam", ID = Service.Id, Version = "1.0", IsReleased = true)]
    public class SettingViewer_1_0 : FapiSettingViewer
    {
        public SettingViewer_1_0(IUnknownStepCallback unknownStepCallback, FapiRequest fapiRequest) : base(fapiRequest, unknownStepCallback)
        {
            MsbmActive = new ReadOnlyStepParameterAccessor<YesNoStep>(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "MsbmActive", FapiParameterType.ClientOutput), YesNoStep.Steps), unknownStepCallback);
            MsbmAllowed = new ReadOnlyStepParameterAccessor<YesNoStep>(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "MsbmAllowed", FapiParameterType.ClientOutput), YesNoStep.Steps), unknownStepCallback);
            MsbmCurrentDirection = new ReadOnlyNumberParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "MsbmCurrentDirection", FapiParameterType.ClientOutput)));
            MsbmSetDirection = new ReadOnlyNumberCommandParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "MsbmSetDirection", FapiParameterType.Command)));
            MsbmOff = new ReadOnlyNumberCommandParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "MsbmOff", FapiParameterType.Command)));
        }

        public virtual ReadOnlyStepParameterAccessor<YesNoStep> MsbmActive { get; }

        public virtual ReadOnlyStepParameterAccessor<YesNoStep> MsbmAllowed { get; }

        public virtual ReadOnlyNumberParameterAccessor MsbmCurrentDirection { get; }

        public virtual ReadOnlyNumberCommandParameterAccessor MsbmSetDirection { get; }

        public virtual ReadOnlyNumberCommandParameterAccessor MsbmOff { get; }
    }
}
