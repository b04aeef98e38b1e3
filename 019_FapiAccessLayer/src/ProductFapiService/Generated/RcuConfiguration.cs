// Generated FAPI access layer (service descriptions, request builders, setting viewers) for the
// services the app uses. Each member names its service parameter; the framework carries it.
using System.Collections.Generic;
using System.Linq;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;

namespace FapiAccessLayer.ProductFapiService.RcuConfiguration
{
    public static class Service
    {
        public const int Id = 15;

        public const string Name = "RcuConfiguration";
    }

    public abstract class RcuConfigurationCommunication<TSelf> : FapiCommunication where TSelf : RcuConfigurationCommunication<TSelf>
    {
        public TSelf SendSetArcPairingAddressCommand(double address)
        {
            Command(new FapiParameterID(Service.Id, "SetArcPairingAddress", FapiParameterType.Command), address);
            return (TSelf)this;
        }
    }

    [ImplementsService(Name = "RcuConfiguration", ID = Service.Id, Version = "2.1", IsReleased = true)]
    public class Communication_2_1 : RcuConfigurationCommunication<Communication_2_1>
    {
    }

    public abstract class RcuConfigurationSettingViewer : FapiSettingViewer
    {
        protected RcuConfigurationSettingViewer(IUnknownStepCallback unknownStepCallback, FapiRequest fapiRequest) : base(fapiRequest, unknownStepCallback)
        {
            SetArcPairingAddress = new ReadOnlyNumberCommandParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "SetArcPairingAddress", FapiParameterType.Command)));
        }

        public virtual ReadOnlyNumberCommandParameterAccessor SetArcPairingAddress { get; }
    }

    [ImplementsService(Name = "RcuConfiguration", ID = Service.Id, Version = "2.1", IsReleased = true)]
    public class SettingViewer_2_1 : RcuConfigurationSettingViewer
    {
        public SettingViewer_2_1(IUnknownStepCallback unknownStepCallback, FapiRequest fapiRequest) : base(unknownStepCallback, fapiRequest)
        {
        }
    }

    [ImplementsService(Name = "RcuConfiguration", ID = Service.Id, Version = "2.2", IsReleased = true)]
    public class Communication_2_2 : RcuConfigurationCommunication<Communication_2_2>
    {
    }

    [ImplementsService(Name = "RcuConfiguration", ID = Service.Id, Version = "2.2", IsReleased = true)]
    public class SettingViewer_2_2 : RcuConfigurationSettingViewer
    {
        public SettingViewer_2_2(IUnknownStepCallback unknownStepCallback, FapiRequest fapiRequest) : base(unknownStepCallback, fapiRequest)
        {
        }
    }

    [ImplementsService(Name = "RcuConfiguration", ID = Service.Id, Version = "2.3", IsReleased = true)]
    public class Communication_2_3 : RcuConfigurationCommunication<Communication_2_3>
    {
    }

    [ImplementsService(Name = "RcuConfiguration", ID = Service.Id, Version = "2.3", IsReleased = true)]
    public class SettingViewer_2_3 : RcuConfigurationSettingViewer
    {
        public SettingViewer_2_3(IUnknownStepCallback unknownStepCallback, FapiRequest fapiRequest) : base(unknownStepCallback, fapiRequest)
        {
        }
    }
}
