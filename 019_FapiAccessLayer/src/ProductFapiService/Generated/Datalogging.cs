// Generated FAPI access layer (service descriptions, request builders, setting viewers) for the
// services the app uses. Each member names its service parameter; the framework carries it.
using System.Collections.Generic;
using System.Linq;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;

namespace FapiAccessLayer.ProductFapiService.Datalogging
{
    public static class Service
    {
        public const int Id = 4;

        public const string Name = "Datalogging";
    }

    public abstract class DataloggingCommunication<TSelf> : FapiCommunication where TSelf : DataloggingCommunication<TSelf>
    {
        public TSelf GetLatestFitPacket()
        {
            Read(new FapiParameterID(Service.Id, "LatestFitPacket", FapiParameterType.ClientOutput));
            return (TSelf)this;
        }

        public TSelf SendDataLoggingResetCommand()
        {
            Command(new FapiParameterID(Service.Id, "DataLoggingReset", FapiParameterType.Command));
            return (TSelf)this;
        }

        public TSelf SendFitDataResetCommand()
        {
            Command(new FapiParameterID(Service.Id, "FitDataReset", FapiParameterType.Command));
            return (TSelf)this;
        }

        public TSelf SendUpdateFitPacketCommand(double offset)
        {
            Command(new FapiParameterID(Service.Id, "UpdateFitPacket", FapiParameterType.Command), offset);
            return (TSelf)this;
        }
    }

    [ImplementsService(Name = "Datalogging", ID = Service.Id, Version = "2.1", IsReleased = true)]
    public class Communication_2_1 : DataloggingCommunication<Communication_2_1>
    {
    }

    public abstract class DataloggingSettingViewer : FapiSettingViewer
    {
        protected DataloggingSettingViewer(IUnknownStepCallback unknownStepCallback, FapiRequest fapiRequest) : base(fapiRequest, unknownStepCallback)
        {
            LatestFitPacket = new ReadOnlyNumberParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "LatestFitPacket", FapiParameterType.ClientOutput)));
            DataLoggingReset = new ReadOnlyNumberCommandParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "DataLoggingReset", FapiParameterType.Command)));
            FitDataReset = new ReadOnlyNumberCommandParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "FitDataReset", FapiParameterType.Command)));
            UpdateFitPacket = new ReadOnlyNumberCommandParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "UpdateFitPacket", FapiParameterType.Command)));
        }

        public virtual ReadOnlyNumberParameterAccessor LatestFitPacket { get; }

        public virtual ReadOnlyNumberCommandParameterAccessor DataLoggingReset { get; }

        public virtual ReadOnlyNumberCommandParameterAccessor FitDataReset { get; }

        public virtual ReadOnlyNumberCommandParameterAccessor UpdateFitPacket { get; }
    }

    [ImplementsService(Name = "Datalogging", ID = Service.Id, Version = "2.1", IsReleased = true)]
    public class SettingViewer_2_1 : DataloggingSettingViewer
    {
        public SettingViewer_2_1(IUnknownStepCallback unknownStepCallback, FapiRequest fapiRequest) : base(unknownStepCallback, fapiRequest)
        {
        }
    }

    [ImplementsService(Name = "Datalogging", ID = Service.Id, Version = "5.0", IsReleased = true)]
    public class Communication_5_0 : DataloggingCommunication<Communication_5_0>
    {
    }

    [ImplementsService(Name = "Datalogging", ID = Service.Id, Version = "5.0", IsReleased = true)]
    public class SettingViewer_5_0 : DataloggingSettingViewer
    {
        public SettingViewer_5_0(IUnknownStepCallback unknownStepCallback, FapiRequest fapiRequest) : base(unknownStepCallback, fapiRequest)
        {
        }
    }

    [ImplementsService(Name = "Datalogging", ID = Service.Id, Version = "5.2", IsReleased = true)]
    public class Communication_5_2 : DataloggingCommunication<Communication_5_2>
    {
    }

    [ImplementsService(Name = "Datalogging", ID = Service.Id, Version = "5.2", IsReleased = true)]
    public class SettingViewer_5_2 : DataloggingSettingViewer
    {
        public SettingViewer_5_2(IUnknownStepCallback unknownStepCallback, FapiRequest fapiRequest) : base(unknownStepCallback, fapiRequest)
        {
        }
    }

    [ImplementsService(Name = "Datalogging", ID = Service.Id, Version = "9.0", IsReleased = true)]
    public class Communication_9_0 : DataloggingCommunication<Communication_9_0>
    {
    }

    [ImplementsService(Name = "Datalogging", ID = Service.Id, Version = "9.0", IsReleased = true)]
    public class SettingViewer_9_0 : DataloggingSettingViewer
    {
        public SettingViewer_9_0(IUnknownStepCallback unknownStepCallback, FapiRequest fapiRequest) : base(unknownStepCallback, fapiRequest)
        {
        }
    }

    [ImplementsService(Name = "Datalogging", ID = Service.Id, Version = "9.3", IsReleased = true)]
    public class Communication_9_3 : FapiCommunication
    {
        public Communication_9_3 GetLatestFitPacket()
        {
            Read(new FapiParameterID(Service.Id, "LatestFitPacket", FapiParameterType.ClientOutput));
            return this;
        }

        public Communication_9_3 GetDataLoggingTime()
        {
            Read(new FapiParameterID(Service.Id, "DataLoggingTime", FapiParameterType.ClientInput));
            return this;
        }

        public Communication_9_3 GetDataLoggingStreaming()
        {
            Read(new FapiParameterID(Service.Id, "DataLoggingStreaming", FapiParameterType.ClientInput));
            return this;
        }

        public Communication_9_3 GetDataLoggingVcChanges()
        {
            Read(new FapiParameterID(Service.Id, "DataLoggingVcChanges", FapiParameterType.ClientInput));
            return this;
        }

        public Communication_9_3 GetDataLoggingScChanges()
        {
            Read(new FapiParameterID(Service.Id, "DataLoggingScChanges", FapiParameterType.ClientInput));
            return this;
        }

        public Communication_9_3 GetFitPacketNumber()
        {
            Read(new FapiParameterID(Service.Id, "FitPacketNumber", FapiParameterType.ClientInput));
            return this;
        }

        public Communication_9_3 GetFitPacketMobilityClass()
        {
            Read(new FapiParameterID(Service.Id, "FitPacketMobilityClass", FapiParameterType.ClientInput));
            return this;
        }

        public Communication_9_3 GetFitPacketStepCounter()
        {
            Read(new FapiParameterID(Service.Id, "FitPacketStepCounter", FapiParameterType.ClientInput));
            return this;
        }

        public Communication_9_3 GetFitPacketOwnVoice()
        {
            Read(new FapiParameterID(Service.Id, "FitPacketOwnVoice", FapiParameterType.ClientInput));
            return this;
        }

        public Communication_9_3 GetSnapshotHp()
        {
            Read(new FapiParameterID(Service.Id, "SnapshotHp", FapiParameterType.ClientInput));
            return this;
        }

        public Communication_9_3 GetSnapshotLevel()
        {
            Read(new FapiParameterID(Service.Id, "SnapshotLevel", FapiParameterType.ClientInput));
            return this;
        }

        public Communication_9_3 SendDataLoggingResetCommand()
        {
            Command(new FapiParameterID(Service.Id, "DataLoggingReset", FapiParameterType.Command));
            return this;
        }

        public Communication_9_3 SendFitDataResetCommand()
        {
            Command(new FapiParameterID(Service.Id, "FitDataReset", FapiParameterType.Command));
            return this;
        }

        public Communication_9_3 SendUpdateFitPacketCommand(double offset)
        {
            Command(new FapiParameterID(Service.Id, "UpdateFitPacket", FapiParameterType.Command), offset);
            return this;
        }
    }
}
