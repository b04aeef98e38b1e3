// Generated FAPI access layer (service descriptions, request builders, setting viewers) for the
// services the app uses. Each member names its service parameter; the framework carries it.
using System.Collections.Generic;
using System.Linq;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;
using FapiAccessLayer.ProductFapiConfiguration.Wireless;

namespace FapiAccessLayer.ProductFapiService.Wireless
{
    public static class Service
    {
        public const int Id = 38;

        public const string Name = "Wireless";
    }

    [ImplementsService(Name = "Wireless", ID = Service.Id, Version = "2.6", IsReleased = true)]
    public class Communication_2_6 : FapiCommunication
    {
        public Communication_2_6 GetTinnitusVcBinauralSynchronization()
        {
            Read(new FapiParameterID(Service.Id, "TinnitusVcBinauralSynchronization", FapiParameterType.ClientInput));
            return this;
        }

        public Communication_2_6 GetWlsBinauralSyncEnable()
        {
            Read(new FapiParameterID(Service.Id, "WlsBinauralSyncEnable", FapiParameterType.ClientInput));
            return this;
        }

        public Communication_2_6 SendRfOperationModeCommand(CommandInput_RfOpModeStep_2_6 mode)
        {
            Command(new FapiParameterID(Service.Id, "RfOperationMode", FapiParameterType.Command), mode.ID);
            return this;
        }

        public Communication_2_6 SendConfigureRfKeepAliveCommand(CommandInput_KeepAliveSendIntervalStep_2_6 interval)
        {
            Command(new FapiParameterID(Service.Id, "ConfigureRfKeepAlive", FapiParameterType.Command), interval.ID);
            return this;
        }
    }

    public abstract class WirelessSettingViewer : FapiSettingViewer
    {
        protected WirelessSettingViewer(IUnknownStepCallback unknownStepCallback, FapiRequest fapiRequest) : base(fapiRequest, unknownStepCallback)
        {
            TinnitusVcBinauralSynchronization = new ReadOnlyStepParameterAccessor<OnOffLowercaseStep>(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "TinnitusVcBinauralSynchronization", FapiParameterType.ClientInput), OnOffLowercaseStep.Steps), unknownStepCallback);
            WlsBinauralSyncEnable = new ReadOnlyStepParameterAccessor<OnOffStep>(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "WlsBinauralSyncEnable", FapiParameterType.ClientInput), OnOffStep.Steps), unknownStepCallback);
            RfOperationMode = new ReadOnlyNumberCommandParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "RfOperationMode", FapiParameterType.Command)));
            ConfigureRfKeepAlive = new ReadOnlyNumberCommandParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "ConfigureRfKeepAlive", FapiParameterType.Command)));
        }

        public virtual ReadOnlyStepParameterAccessor<OnOffLowercaseStep> TinnitusVcBinauralSynchronization { get; }

        public virtual ReadOnlyStepParameterAccessor<OnOffStep> WlsBinauralSyncEnable { get; }

        public virtual ReadOnlyNumberCommandParameterAccessor RfOperationMode { get; }

        public virtual ReadOnlyNumberCommandParameterAccessor ConfigureRfKeepAlive { get; }
    }

    [ImplementsService(Name = "Wireless", ID = Service.Id, Version = "2.6", IsReleased = true)]
    public class SettingViewer_2_6 : WirelessSettingViewer
    {
        public SettingViewer_2_6(IUnknownStepCallback unknownStepCallback, FapiRequest fapiRequest) : base(unknownStepCallback, fapiRequest)
        {
        }
    }

    [ImplementsService(Name = "Wireless", ID = Service.Id, Version = "2.7", IsReleased = true)]
    public class Communication_2_7 : FapiCommunication
    {
        public Communication_2_7 GetTinnitusVcBinauralSynchronization()
        {
            Read(new FapiParameterID(Service.Id, "TinnitusVcBinauralSynchronization", FapiParameterType.ClientInput));
            return this;
        }

        public Communication_2_7 GetWlsBinauralSyncEnable()
        {
            Read(new FapiParameterID(Service.Id, "WlsBinauralSyncEnable", FapiParameterType.ClientInput));
            return this;
        }

        public Communication_2_7 SendRfOperationModeCommand(CommandInput_RfOpModeStep_2_7 mode)
        {
            Command(new FapiParameterID(Service.Id, "RfOperationMode", FapiParameterType.Command), mode.ID);
            return this;
        }

        public Communication_2_7 SendConfigureRfKeepAliveCommand(CommandInput_KeepAliveSendIntervalStep_2_7 interval)
        {
            Command(new FapiParameterID(Service.Id, "ConfigureRfKeepAlive", FapiParameterType.Command), interval.ID);
            return this;
        }
    }

    [ImplementsService(Name = "Wireless", ID = Service.Id, Version = "2.7", IsReleased = true)]
    public class SettingViewer_2_7 : WirelessSettingViewer
    {
        public SettingViewer_2_7(IUnknownStepCallback unknownStepCallback, FapiRequest fapiRequest) : base(unknownStepCallback, fapiRequest)
        {
        }
    }

    [ImplementsService(Name = "Wireless", ID = Service.Id, Version = "2.8", IsReleased = true)]
    public class Communication_2_8 : FapiCommunication
    {
        public Communication_2_8 GetTinnitusVcBinauralSynchronization()
        {
            Read(new FapiParameterID(Service.Id, "TinnitusVcBinauralSynchronization", FapiParameterType.ClientInput));
            return this;
        }

        public Communication_2_8 SendRfOffCommand()
        {
            Command(new FapiParameterID(Service.Id, "RfOff", FapiParameterType.Command));
            return this;
        }

        public Communication_2_8 SendConfigureRfKeepAliveCommand(CommandInput_KeepAliveSendIntervalStep_2_8 interval)
        {
            Command(new FapiParameterID(Service.Id, "ConfigureRfKeepAlive", FapiParameterType.Command), interval.ID);
            return this;
        }
    }

    [ImplementsService(Name = "Wireless", ID = Service.Id, Version = "2.8", IsReleased = true)]
    public class SettingViewer_2_8 : FapiSettingViewer
    {
        public SettingViewer_2_8(IUnknownStepCallback unknownStepCallback, FapiRequest fapiRequest) : base(fapiRequest, unknownStepCallback)
        {
            TinnitusVcBinauralSynchronization = new ReadOnlyStepParameterAccessor<OnOffLowercaseStep>(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "TinnitusVcBinauralSynchronization", FapiParameterType.ClientInput), OnOffLowercaseStep.Steps), unknownStepCallback);
            RfOff = new ReadOnlyNumberCommandParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "RfOff", FapiParameterType.Command)));
            ConfigureRfKeepAlive = new ReadOnlyNumberCommandParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "ConfigureRfKeepAlive", FapiParameterType.Command)));
        }

        public virtual ReadOnlyStepParameterAccessor<OnOffLowercaseStep> TinnitusVcBinauralSynchronization { get; }

        public virtual ReadOnlyNumberCommandParameterAccessor RfOff { get; }

        public virtual ReadOnlyNumberCommandParameterAccessor ConfigureRfKeepAlive { get; }
    }

    [ImplementsService(Name = "Wireless", ID = Service.Id, Version = "5.1", IsReleased = true)]
    public class Communication_5_1 : FapiCommunication
    {
        public Communication_5_1 GetTinnitusVcBinauralSynchronization()
        {
            Read(new FapiParameterID(Service.Id, "TinnitusVcBinauralSynchronization", FapiParameterType.ClientInput));
            return this;
        }

        public Communication_5_1 GetVcBinauralSynchronization()
        {
            Read(new FapiParameterID(Service.Id, "VcBinauralSynchronization", FapiParameterType.ClientInput));
            return this;
        }

        public Communication_5_1 GetWlsBinauralSyncEnable()
        {
            Read(new FapiParameterID(Service.Id, "WlsBinauralSyncEnable", FapiParameterType.ClientInput));
            return this;
        }

        public Communication_5_1 SendRfOperationModeCommand(CommandInput_RfOpModeStep_5_1 mode)
        {
            Command(new FapiParameterID(Service.Id, "RfOperationMode", FapiParameterType.Command), mode.ID);
            return this;
        }

        public Communication_5_1 SendConfigureRfKeepAliveCommand(CommandInput_KeepAliveSendIntervalStep_5_1 interval)
        {
            Command(new FapiParameterID(Service.Id, "ConfigureRfKeepAlive", FapiParameterType.Command), interval.ID);
            return this;
        }
    }

    [ImplementsService(Name = "Wireless", ID = Service.Id, Version = "5.1", IsReleased = true)]
    public class SettingViewer_5_1 : FapiSettingViewer
    {
        public SettingViewer_5_1(IUnknownStepCallback unknownStepCallback, FapiRequest fapiRequest) : base(fapiRequest, unknownStepCallback)
        {
            TinnitusVcBinauralSynchronization = new ReadOnlyStepParameterAccessor<OnOffLowercaseStep>(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "TinnitusVcBinauralSynchronization", FapiParameterType.ClientInput), OnOffLowercaseStep.Steps), unknownStepCallback);
            VcBinauralSynchronization = new ReadOnlyStepParameterAccessor<OnOffLowercaseStep>(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "VcBinauralSynchronization", FapiParameterType.ClientInput), OnOffLowercaseStep.Steps), unknownStepCallback);
            WlsBinauralSyncEnable = new ReadOnlyStepParameterAccessor<OnOffStep>(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "WlsBinauralSyncEnable", FapiParameterType.ClientInput), OnOffStep.Steps), unknownStepCallback);
            RfOperationMode = new ReadOnlyNumberCommandParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "RfOperationMode", FapiParameterType.Command)));
            ConfigureRfKeepAlive = new ReadOnlyNumberCommandParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "ConfigureRfKeepAlive", FapiParameterType.Command)));
        }

        public virtual ReadOnlyStepParameterAccessor<OnOffLowercaseStep> TinnitusVcBinauralSynchronization { get; }

        public virtual ReadOnlyStepParameterAccessor<OnOffLowercaseStep> VcBinauralSynchronization { get; }

        public virtual ReadOnlyStepParameterAccessor<OnOffStep> WlsBinauralSyncEnable { get; }

        public virtual ReadOnlyNumberCommandParameterAccessor RfOperationMode { get; }

        public virtual ReadOnlyNumberCommandParameterAccessor ConfigureRfKeepAlive { get; }
    }
}
