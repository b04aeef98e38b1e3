// Generated FAPI access layer (service descriptions, request builders, setting viewers) for the
// services the app uses. Each member names its service parameter; the framework carries it.
using System.Collections.Generic;
using System.Linq;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;
using FapiAccessLayer.ProductFapiConfiguration.Indicators;

namespace FapiAccessLayer.ProductFapiService.Indicators
{
    public static class Service
    {
        public const int Id = 8;

        public const string Name = "Indicators";
    }

    [ImplementsService(Name = "Indicators", ID = Service.Id, Version = "2.1", IsReleased = true)]
    public class Communication_2_1 : FapiCommunication
    {
        public Communication_2_1 SendPlayIndicatorCommand(double indicatorId)
        {
            Command(new FapiParameterID(Service.Id, "PlayIndicator", FapiParameterType.Command), indicatorId);
            return this;
        }

        public Communication_2_1 SetIndicatorBatteryInterval(IndicatorBatteryIntervalStep_2_1 value)
        {
            Write(new FapiParameterID(Service.Id, "IndicatorBatteryInterval", FapiParameterType.ClientInput), null, value.ID);
            return this;
        }
    }

    [ImplementsService(Name = "Indicators", ID = Service.Id, Version = "2.1", IsReleased = true)]
    public class SettingViewer_2_1 : FapiSettingViewer
    {
        public SettingViewer_2_1(IUnknownStepCallback unknownStepCallback, FapiRequest fapiRequest) : base(fapiRequest, unknownStepCallback)
        {
            PlayIndicator = new ReadOnlyNumberCommandParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "PlayIndicator", FapiParameterType.Command)));
            IndicatorBatteryInterval = new ReadOnlyStepParameterAccessor<IndicatorBatteryIntervalStep_2_1>(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "IndicatorBatteryInterval", FapiParameterType.ClientInput), IndicatorBatteryIntervalStep_2_1.Steps), unknownStepCallback);
        }

        public virtual ReadOnlyNumberCommandParameterAccessor PlayIndicator { get; }

        public virtual ReadOnlyStepParameterAccessor<IndicatorBatteryIntervalStep_2_1> IndicatorBatteryInterval { get; }
    }

    [ImplementsService(Name = "Indicators", ID = Service.Id, Version = "2.2", IsReleased = true)]
    public class Communication_2_2 : FapiCommunication
    {
        public Communication_2_2 SendPlayIndicatorCommand(double indicatorId)
        {
            Command(new FapiParameterID(Service.Id, "PlayIndicator", FapiParameterType.Command), indicatorId);
            return this;
        }

        public Communication_2_2 SetIndicatorBatteryInterval(IndicatorBatteryIntervalStep_2_2 value)
        {
            Write(new FapiParameterID(Service.Id, "IndicatorBatteryInterval", FapiParameterType.ClientInput), null, value.ID);
            return this;
        }
    }

    [ImplementsService(Name = "Indicators", ID = Service.Id, Version = "2.2", IsReleased = true)]
    public class SettingViewer_2_2 : FapiSettingViewer
    {
        public SettingViewer_2_2(IUnknownStepCallback unknownStepCallback, FapiRequest fapiRequest) : base(fapiRequest, unknownStepCallback)
        {
            PlayIndicator = new ReadOnlyNumberCommandParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "PlayIndicator", FapiParameterType.Command)));
            IndicatorBatteryInterval = new ReadOnlyStepParameterAccessor<IndicatorBatteryIntervalStep_2_2>(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "IndicatorBatteryInterval", FapiParameterType.ClientInput), IndicatorBatteryIntervalStep_2_2.Steps), unknownStepCallback);
        }

        public virtual ReadOnlyNumberCommandParameterAccessor PlayIndicator { get; }

        public virtual ReadOnlyStepParameterAccessor<IndicatorBatteryIntervalStep_2_2> IndicatorBatteryInterval { get; }
    }

    [ImplementsService(Name = "Indicators", ID = Service.Id, Version = "3.0", IsReleased = true)]
    public class Communication_3_0 : FapiCommunication
    {
        public Communication_3_0 SendPlayIndicatorCommand(double indicatorId)
        {
            Command(new FapiParameterID(Service.Id, "PlayIndicator", FapiParameterType.Command), indicatorId);
            return this;
        }

        public Communication_3_0 SetIndicatorBatteryInterval(IndicatorBatteryIntervalStep_3_0 value)
        {
            Write(new FapiParameterID(Service.Id, "IndicatorBatteryInterval", FapiParameterType.ClientInput), null, value.ID);
            return this;
        }
    }

    [ImplementsService(Name = "Indicators", ID = Service.Id, Version = "3.0", IsReleased = true)]
    public class SettingViewer_3_0 : FapiSettingViewer
    {
        public SettingViewer_3_0(IUnknownStepCallback unknownStepCallback, FapiRequest fapiRequest) : base(fapiRequest, unknownStepCallback)
        {
            PlayIndicator = new ReadOnlyNumberCommandParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "PlayIndicator", FapiParameterType.Command)));
            IndicatorBatteryInterval = new ReadOnlyStepParameterAccessor<IndicatorBatteryIntervalStep_3_0>(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "IndicatorBatteryInterval", FapiParameterType.ClientInput), IndicatorBatteryIntervalStep_3_0.Steps), unknownStepCallback);
        }

        public virtual ReadOnlyNumberCommandParameterAccessor PlayIndicator { get; }

        public virtual ReadOnlyStepParameterAccessor<IndicatorBatteryIntervalStep_3_0> IndicatorBatteryInterval { get; }
    }

    [ImplementsService(Name = "Indicators", ID = Service.Id, Version = "3.1", IsReleased = true)]
    public class Communication_3_1 : FapiCommunication
    {
        public Communication_3_1 SendPlayIndicatorCommand(double indicatorId)
        {
            Command(new FapiParameterID(Service.Id, "PlayIndicator", FapiParameterType.Command), indicatorId);
            return this;
        }

        public Communication_3_1 SetIndicatorBatteryInterval(IndicatorBatteryIntervalStep_3_1 value)
        {
            Write(new FapiParameterID(Service.Id, "IndicatorBatteryInterval", FapiParameterType.ClientInput), null, value.ID);
            return this;
        }
    }

    [ImplementsService(Name = "Indicators", ID = Service.Id, Version = "3.1", IsReleased = true)]
    public class SettingViewer_3_1 : FapiSettingViewer
    {
        public SettingViewer_3_1(IUnknownStepCallback unknownStepCallback, FapiRequest fapiRequest) : base(fapiRequest, unknownStepCallback)
        {
            PlayIndicator = new ReadOnlyNumberCommandParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "PlayIndicator", FapiParameterType.Command)));
            IndicatorBatteryInterval = new ReadOnlyStepParameterAccessor<IndicatorBatteryIntervalStep_3_1>(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "IndicatorBatteryInterval", FapiParameterType.ClientInput), IndicatorBatteryIntervalStep_3_1.Steps), unknownStepCallback);
        }

        public virtual ReadOnlyNumberCommandParameterAccessor PlayIndicator { get; }

        public virtual ReadOnlyStepParameterAccessor<IndicatorBatteryIntervalStep_3_1> IndicatorBatteryInterval { get; }
    }
}
