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

    [ImplementsService(Name = "SignalRouting", ID = Service.Id, Version = "4.1", IsReleased = true)]
    public class Communication_4_1 : FapiCommunication
    {
        public Communication_4_1 SendMuteMicrophoneCommand()
        {
            Command(new FapiParameterID(Service.Id, "MuteMicrophone", FapiParameterType.Command));
            return this;
        }

        public Communication_4_1 SendUnmuteMicrophoneCommand()
        {
            Command(new FapiParameterID(Service.Id, "UnmuteMicrophone", FapiParameterType.Command));
            return this;
        }

        public Communication_4_1 SendMuteReceiverCommand()
        {
            Command(new FapiParameterID(Service.Id, "MuteReceiver", FapiParameterType.Command));
            return this;
        }

        public Communication_4_1 SendUnmuteReceiverCommand()
        {
            Command(new FapiParameterID(Service.Id, "UnmuteReceiver", FapiParameterType.Command));
            return this;
        }
    }

    [ImplementsService(Name = "SignalRouting", ID = Service.Id, Version = "4.1", IsReleased = true)]
    public class SettingViewer_4_1 : FapiSettingViewer
    {
        public SettingViewer_4_1(IUnknownStepCallback unknownStepCallback, FapiRequest fapiRequest) : base(fapiRequest, unknownStepCallback)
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

    [ImplementsService(Name = "SignalRouting", ID = Service.Id, Version = "8.0", IsReleased = true)]
    public class Communication_8_0 : FapiCommunication
    {
        public Communication_8_0 SendMuteMicrophoneCommand()
        {
            Command(new FapiParameterID(Service.Id, "MuteMicrophone", FapiParameterType.Command));
            return this;
        }

        public Communication_8_0 SendUnmuteMicrophoneCommand()
        {
            Command(new FapiParameterID(Service.Id, "UnmuteMicrophone", FapiParameterType.Command));
            return this;
        }

        public Communication_8_0 SendMuteReceiverCommand()
        {
            Command(new FapiParameterID(Service.Id, "MuteReceiver", FapiParameterType.Command));
            return this;
        }

        public Communication_8_0 SendUnmuteReceiverCommand()
        {
            Command(new FapiParameterID(Service.Id, "UnmuteReceiver", FapiParameterType.Command));
            return this;
        }
    }

    [ImplementsService(Name = "SignalRouting", ID = Service.Id, Version = "8.0", IsReleased = true)]
    public class SettingViewer_8_0 : FapiSettingViewer
    {
        public SettingViewer_8_0(IUnknownStepCallback unknownStepCallback, FapiRequest fapiRequest) : base(fapiRequest, unknownStepCallback)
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
}
