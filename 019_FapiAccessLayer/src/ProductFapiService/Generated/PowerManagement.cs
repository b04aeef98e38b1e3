// Generated FAPI access layer (service descriptions, request builders, setting viewers) for the
// services the app uses. Each member names its service parameter; the framework carries it.
using System.Collections.Generic;
using System.Linq;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;
using FapiAccessLayer.ProductFapiConfiguration.PowerManagement;

namespace FapiAccessLayer.ProductFapiService.PowerManagement
{
    public static class Service
    {
        public const int Id = 13;

        public const string Name = "PowerManagement";
    }

    public abstract class PowerManagementCommunication<TSelf> : FapiCommunication where TSelf : PowerManagementCommunication<TSelf>
    {
        public TSelf GetBatteryType()
        {
            Read(new FapiParameterID(Service.Id, "BatteryType", FapiParameterType.ClientOutput));
            return (TSelf)this;
        }
    }

    [ImplementsService(Name = "PowerManagement", ID = Service.Id, Version = "4.1", IsReleased = true)]
    public class Communication_4_1 : PowerManagementCommunication<Communication_4_1>
    {
    }

    [ImplementsService(Name = "PowerManagement", ID = Service.Id, Version = "4.1", IsReleased = true)]
    public class SettingViewer_4_1 : FapiSettingViewer
    {
        public SettingViewer_4_1(IUnknownStepCallback unknownStepCallback, FapiRequest fapiRequest) : base(fapiRequest, unknownStepCallback)
        {
            BatteryType = new ReadOnlyStepParameterAccessor<BatteryTypeStep_4_1>(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "BatteryType", FapiParameterType.ClientOutput), BatteryTypeStep_4_1.Steps), unknownStepCallback);
        }

        public virtual ReadOnlyStepParameterAccessor<BatteryTypeStep_4_1> BatteryType { get; }
    }

    [ImplementsService(Name = "PowerManagement", ID = Service.Id, Version = "5.0", IsReleased = true)]
    public class Communication_5_0 : PowerManagementCommunication<Communication_5_0>
    {
    }

    [ImplementsService(Name = "PowerManagement", ID = Service.Id, Version = "5.0", IsReleased = true)]
    public class SettingViewer_5_0 : FapiSettingViewer
    {
        public SettingViewer_5_0(IUnknownStepCallback unknownStepCallback, FapiRequest fapiRequest) : base(fapiRequest, unknownStepCallback)
        {
            BatteryType = new ReadOnlyStepParameterAccessor<BatteryTypeStep_5_0>(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "BatteryType", FapiParameterType.ClientOutput), BatteryTypeStep_5_0.Steps), unknownStepCallback);
        }

        public virtual ReadOnlyStepParameterAccessor<BatteryTypeStep_5_0> BatteryType { get; }
    }

    [ImplementsService(Name = "PowerManagement", ID = Service.Id, Version = "5.1", IsReleased = true)]
    public class Communication_5_1 : PowerManagementCommunication<Communication_5_1>
    {
    }

    [ImplementsService(Name = "PowerManagement", ID = Service.Id, Version = "5.1", IsReleased = true)]
    public class SettingViewer_5_1 : FapiSettingViewer
    {
        public SettingViewer_5_1(IUnknownStepCallback unknownStepCallback, FapiRequest fapiRequest) : base(fapiRequest, unknownStepCallback)
        {
            BatteryType = new ReadOnlyStepParameterAccessor<BatteryTypeStep_5_1>(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "BatteryType", FapiParameterType.ClientOutput), BatteryTypeStep_5_1.Steps), unknownStepCallback);
        }

        public virtual ReadOnlyStepParameterAccessor<BatteryTypeStep_5_1> BatteryType { get; }
    }

    [ImplementsService(Name = "PowerManagement", ID = Service.Id, Version = "7.0", IsReleased = true)]
    public class Communication_7_0 : FapiCommunication
    {
        public Communication_7_0 GetIsRechargeable()
        {
            Read(new FapiParameterID(Service.Id, "IsRechargeable", FapiParameterType.ClientOutput));
            return this;
        }
    }

    [ImplementsService(Name = "PowerManagement", ID = Service.Id, Version = "7.0", IsReleased = true)]
    public class SettingViewer_7_0 : FapiSettingViewer
    {
        public SettingViewer_7_0(IUnknownStepCallback unknownStepCallback, FapiRequest fapiRequest) : base(fapiRequest, unknownStepCallback)
        {
            IsRechargeable = new ReadOnlyStepParameterAccessor<YesNoStep>(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "IsRechargeable", FapiParameterType.ClientOutput), YesNoStep.Steps), unknownStepCallback);
        }

        public virtual ReadOnlyStepParameterAccessor<YesNoStep> IsRechargeable { get; }
    }
}
