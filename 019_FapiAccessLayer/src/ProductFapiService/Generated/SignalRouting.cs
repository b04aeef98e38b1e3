// Generated FAPI access layer (service descriptions, request builders, setting viewers) for the
// services the app uses. Each member names its service parameter; the framework carries it.
using System.Collections.Generic;
using System.Linq;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;

namespace FapiAccessLayer.ProductFapiService.SignalRouting
{
    public static class Service
    {
        public const int Id = 16;

        public const string Name = "SignalRouting";
    }

    public abstract class SignalRoutingCommunication<TSelf> : FapiCommunication where TSelf : SignalRoutingCommunication<TSelf>
    {
        public TSelf SendMuteMicrophoneCommand()
        {
            Command(new FapiParameterID(Service.Id, "MuteMicrophone", FapiParameterType.Command));
            return (TSelf)this;
        }

        public TSelf SendUnmuteMicrophoneCommand()
        {
            Command(new FapiParameterID(Service.Id, "UnmuteMicrophone", FapiParameterType.Command));
            return (TSelf)this;
        }

        public TSelf SendMuteReceiverCommand()
        {
            Command(new FapiParameterID(Service.Id, "MuteReceiver", FapiParameterType.Command));
            return (TSelf)this;
        }

        public TSelf SendUnmuteReceiverCommand()
        {
            Command(new FapiParameterID(Service.Id, "UnmuteReceiver", FapiParameterType.Command));
            return (TSelf)this;
        }
    }

    [ImplementsService(Name = "SignalRouting", ID = Service.Id, Version = "4.1", IsReleased = true)]
    public class Communication_4_1 : SignalRoutingCommunication<Communication_4_1>
    {
    }

    public abstract class SignalRoutingSettingViewer : FapiSettingViewer
    {
        protected SignalRoutingSettingViewer(IUnknownStepCallback unknownStepCallback, FapiRequest fapiRequest) : base(fapiRequest, unknownStepCallback)
        {
            MuteMicrophone = new ReadOnlyNumberCommandParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "MuteMicrophone", FapiParameterType.Command)));
            UnmuteMicrophone = new ReadOnlyNumberCommandParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "UnmuteMicrophone", FapiParameterType.Command)));
            MuteReceiver = new ReadOnlyNumberCommandParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "MuteReceiver", FapiParameterType.Command)));
            UnmuteReceiver = new ReadOnlyNumberCommandParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "UnmuteReceiver", FapiParameterType.Command)));
        }

        public virtual ReadOnlyNumberCommandParameterAccessor MuteMicrophone { get; }

        public virtual ReadOnlyNumberCommandParameterAccessor UnmuteMicrophone { get; }

        public virtual ReadOnlyNumberCommandParameterAccessor MuteReceiver { get; }

        public virtual ReadOnlyNumberCommandParameterAccessor UnmuteReceiver { get; }
    }

    [ImplementsService(Name = "SignalRouting", ID = Service.Id, Version = "4.1", IsReleased = true)]
    public class SettingViewer_4_1 : SignalRoutingSettingViewer
    {
        public SettingViewer_4_1(IUnknownStepCallback unknownStepCallback, FapiRequest fapiRequest) : base(unknownStepCallback, fapiRequest)
        {
        }
    }

    [ImplementsService(Name = "SignalRouting", ID = Service.Id, Version = "8.0", IsReleased = true)]
    public class Communication_8_0 : SignalRoutingCommunication<Communication_8_0>
    {
    }

    [ImplementsService(Name = "SignalRouting", ID = Service.Id, Version = "8.0", IsReleased = true)]
    public class SettingViewer_8_0 : SignalRoutingSettingViewer
    {
        public SettingViewer_8_0(IUnknownStepCallback unknownStepCallback, FapiRequest fapiRequest) : base(unknownStepCallback, fapiRequest)
        {
        }
    }
}
