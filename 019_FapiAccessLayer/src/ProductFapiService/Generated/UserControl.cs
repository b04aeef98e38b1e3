// Generated FAPI access layer (service descriptions, request builders, setting viewers) for the
// services the app uses. Each member names its service parameter; the framework carries it.
using System.Collections.Generic;
using System.Linq;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;
using FapiAccessLayer.ProductFapiConfiguration.UserControl;

namespace FapiAccessLayer.ProductFapiService.UserControl
{
    public static class Service
    {
        public const int Id = 19;

        public const string Name = "UserControl";
    }

    [ImplementsService(Name = "UserControl", ID = Service.Id, Version = "3.1", IsReleased = true)]
    public class Communication_3_1 : FapiCommunication
    {
        public Communication_3_1 SetPowerOnDelayEnable(PowerOnDelayEnableStep_3_1 value)
        {
            Write(new FapiParameterID(Service.Id, "PowerOnDelayEnable", FapiParameterType.ClientInput), null, value.ID);
            return this;
        }

        public Communication_3_1 SetPowerOnDelay(PowerOnDelayStep_3_1 value)
        {
            Write(new FapiParameterID(Service.Id, "PowerOnDelay", FapiParameterType.ClientInput), null, value.ID);
            return this;
        }
    }

    [ImplementsService(Name = "UserControl", ID = Service.Id, Version = "3.1", IsReleased = true)]
    public class SettingViewer_3_1 : FapiSettingViewer
    {
        public SettingViewer_3_1(IUnknownStepCallback unknownStepCallback, FapiRequest fapiRequest) : base(fapiRequest, unknownStepCallback)
        {
            PowerOnDelayEnable = new ReadOnlyStepParameterAccessor<PowerOnDelayEnableStep_3_1>(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "PowerOnDelayEnable", FapiParameterType.ClientInput), PowerOnDelayEnableStep_3_1.Steps), unknownStepCallback);
            PowerOnDelay = new ReadOnlyStepParameterAccessor<PowerOnDelayStep_3_1>(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "PowerOnDelay", FapiParameterType.ClientInput), PowerOnDelayStep_3_1.Steps), unknownStepCallback);
        }

        public virtual ReadOnlyStepParameterAccessor<PowerOnDelayEnableStep_3_1> PowerOnDelayEnable { get; }

        public virtual ReadOnlyStepParameterAccessor<PowerOnDelayStep_3_1> PowerOnDelay { get; }
    }

    [ImplementsService(Name = "UserControl", ID = Service.Id, Version = "4.0", IsReleased = true)]
    public class Communication_4_0 : FapiCommunication
    {
        public Communication_4_0 SetPowerOnDelayEnable(PowerOnDelayEnableStep_4_0 value)
        {
            Write(new FapiParameterID(Service.Id, "PowerOnDelayEnable", FapiParameterType.ClientInput), null, value.ID);
            return this;
        }

        public Communication_4_0 SetPowerOnDelay(PowerOnDelayStep_4_0 value)
        {
            Write(new FapiParameterID(Service.Id, "PowerOnDelay", FapiParameterType.ClientInput), null, value.ID);
            return this;
        }
    }

    [ImplementsService(Name = "UserControl", ID = Service.Id, Version = "4.0", IsReleased = true)]
    public class SettingViewer_4_0 : FapiSettingViewer
    {
        public SettingViewer_4_0(IUnknownStepCallback unknownStepCallback, FapiRequest fapiRequest) : base(fapiRequest, unknownStepCallback)
        {
            PowerOnDelayEnable = new ReadOnlyStepParameterAccessor<PowerOnDelayEnableStep_4_0>(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "PowerOnDelayEnable", FapiParameterType.ClientInput), PowerOnDelayEnableStep_4_0.Steps), unknownStepCallback);
            PowerOnDelay = new ReadOnlyStepParameterAccessor<PowerOnDelayStep_4_0>(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "PowerOnDelay", FapiParameterType.ClientInput), PowerOnDelayStep_4_0.Steps), unknownStepCallback);
        }

        public virtual ReadOnlyStepParameterAccessor<PowerOnDelayEnableStep_4_0> PowerOnDelayEnable { get; }

        public virtual ReadOnlyStepParameterAccessor<PowerOnDelayStep_4_0> PowerOnDelay { get; }
    }

    [ImplementsService(Name = "UserControl", ID = Service.Id, Version = "5.0", IsReleased = true)]
    public class Communication_5_0 : FapiCommunication
    {
        public Communication_5_0 SetPowerOnDelayEnable(PowerOnDelayEnableStep_5_0 value)
        {
            Write(new FapiParameterID(Service.Id, "PowerOnDelayEnable", FapiParameterType.ClientInput), null, value.ID);
            return this;
        }

        public Communication_5_0 SetPowerOnDelay(PowerOnDelayStep_5_0 value)
        {
            Write(new FapiParameterID(Service.Id, "PowerOnDelay", FapiParameterType.ClientInput), null, value.ID);
            return this;
        }
    }

    [ImplementsService(Name = "UserControl", ID = Service.Id, Version = "5.0", IsReleased = true)]
    public class SettingViewer_5_0 : FapiSettingViewer
    {
        public SettingViewer_5_0(IUnknownStepCallback unknownStepCallback, FapiRequest fapiRequest) : base(fapiRequest, unknownStepCallback)
        {
            PowerOnDelayEnable = new ReadOnlyStepParameterAccessor<PowerOnDelayEnableStep_5_0>(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "PowerOnDelayEnable", FapiParameterType.ClientInput), PowerOnDelayEnableStep_5_0.Steps), unknownStepCallback);
            PowerOnDelay = new ReadOnlyStepParameterAccessor<PowerOnDelayStep_5_0>(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "PowerOnDelay", FapiParameterType.ClientInput), PowerOnDelayStep_5_0.Steps), unknownStepCallback);
        }

        public virtual ReadOnlyStepParameterAccessor<PowerOnDelayEnableStep_5_0> PowerOnDelayEnable { get; }

        public virtual ReadOnlyStepParameterAccessor<PowerOnDelayStep_5_0> PowerOnDelay { get; }
    }
}
