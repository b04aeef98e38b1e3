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

    [ImplementsService(Name = "Datalogging", ID = Service.Id, Version = "2.1", IsReleased = true)]
    public class Communication_2_1 : FapiCommunication
    {
        public Communication_2_1 GetLatestFitPacket()
        {
            Read(new FapiParameterID(Service.Id, "LatestFitPacket", FapiParameterType.ClientOutput));
            return this;
        }

        public Communication_2_1 SendDataLoggingResetCommand()
        {
            Command(new FapiParameterID(Service.Id, "DataLoggingReset", FapiParameterType.Command));
            return this;
        }

        public Communication_2_1 SendFitDataResetCommand()
        {
            Command(new FapiParameterID(Service.Id, "FitDataReset", FapiParameterType.Command));
            return this;
        }

        public Communication_2_1 SendUpdateFitPacketCommand(double offset)
        {
            Command(new FapiParameterID(Service.Id, "UpdateFitPacket", FapiParameterType.Command), offset);
            return this;
        }
    }

    [ImplementsService(Name = "Datalogging", ID = Service.Id, Version = "2.1", IsReleased = true)]
    public class SettingViewer_2_1 : FapiSettingViewer
    {
        public SettingViewer_2_1(IUnknownStepCallback unknownStepCallback, FapiRequest fapiRequest) : base(fapiRequest, unknownStepCallback)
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

    [ImplementsService(Name = "Datalogging", ID = Service.Id, Version = "5.0", IsReleased = true)]
    public class Communication_5_0 : FapiCommunication
    {
        public Communication_5_0 GetLatestFitPacket()
        {
            Read(new FapiParameterID(Service.Id, "LatestFitPacket", FapiParameterType.ClientOutput));
            return this;
        }

        public Communication_5_0 SendDataLoggingResetCommand()
        {
            Command(new FapiParameterID(Service.Id, "DataLoggingReset", FapiParameterType.Command));
            return this;
        }

        public Communication_5_0 SendFitDataResetCommand()
        {
            Command(new FapiParameterID(Service.Id, "FitDataReset", FapiParameterType.Command));
            return this;
        }

        public Communication_5_0 SendUpdateFitPacketCommand(double offset)
        {
            Command(new FapiParameterID(Service.Id, "UpdateFitPacket", FapiParameterType.Command), offset);
            return this;
        }
    }

    [ImplementsService(Name = "Datalogging", ID = Service.Id, Version = "5.0", IsReleased = true)]
    public class SettingViewer_5_0 : FapiSettingViewer
    {
        public SettingViewer_5_0(IUnknownStepCallback unknownStepCallback, FapiRequest fapiRequest) : base(fapiRequest, unknownStepCallback)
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

    [ImplementsService(Name = "Datalogging", ID = Service.Id, Version = "5.2", IsReleased = true)]
    public class Communication_5_2 : FapiCommunication
    {
        public Communication_5_2 GetLatestFitPacket()
        {
            Read(new FapiParameterID(Service.Id, "LatestFitPacket", FapiParameterType.ClientOutput));
            return this;
        }

        public Communication_5_2 SendDataLoggingResetCommand()
        {
            Command(new FapiParameterID(Service.Id, "DataLoggingReset", FapiParameterType.Command));
            return this;
        }

        public Communication_5_2 SendFitDataResetCommand()
        {
            Command(new FapiParameterID(Service.Id, "FitDataReset", FapiParameterType.Command));
            return this;
        }

        public Communication_5_2 SendUpdateFitPacketCommand(double offset)
        {
            Command(new FapiParameterID(Service.Id, "UpdateFitPacket", FapiParameterType.Command), offset);
            return this;
        }
    }

    [ImplementsService(Name = "Datalogging", ID = Service.Id, Version = "5.2", IsReleased = true)]
    public class SettingViewer_5_2 : FapiSettingViewer
    {
        public SettingViewer_5_2(IUnknownStepCallback unknownStepCallback, FapiRequest fapiRequest) : base(fapiRequest, unknownStepCallback)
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

    [ImplementsService(Name = "Datalogging", ID = Service.Id, Version = "9.0", IsReleased = true)]
    public class Communication_9_0 : FapiCommunication
    {
        public Communication_9_0 GetLatestFitPacket()
        {
            Read(new FapiParameterID(Service.Id, "LatestFitPacket", FapiParameterType.ClientOutput));
            return this;
        }

        public Communication_9_0 SendDataLoggingResetCommand()
        {
            Command(new FapiParameterID(Service.Id, "DataLoggingReset", FapiParameterType.Command));
            return this;
        }

        public Communication_9_0 SendFitDataResetCommand()
        {
            Command(new FapiParameterID(Service.Id, "FitDataReset", FapiParameterType.Command));
            return this;
        }

        public Communication_9_0 SendUpdateFitPacketCommand(double offset)
        {
            Command(new FapiParameterID(Service.Id, "UpdateFitPacket", FapiParameterType.Command), offset);
            return this;
        }
    }

    [ImplementsService(Name = "Datalogging", ID = Service.Id, Version = "9.0", IsReleased = true)]
    public class SettingViewer_9_0 : FapiSettingViewer
    {
        public SettingViewer_9_0(IUnknownStepCallback unknownStepCallback, FapiRequest fapiRequest) : base(fapiRequest, unknownStepCallback)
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
