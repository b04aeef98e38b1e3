// Generated FAPI access layer: the catalogue part of the Datalogging 9.3 setting viewer, which fills
// Parameters in the slot order its accessors read.
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;

namespace FapiAccessLayer.ProductFapiService.Datalogging
{
    [ImplementsService(Name = "Datalogging", ID = Service.Id, Version = "9.3", IsReleased = true)]
    public partial class SettingViewer_9_3
    {
        public SettingViewer_9_3(IUnknownStepCallback unknownStepCallback, FapiRequest fapiRequest) : base(fapiRequest, unknownStepCallback)
        {
            Parameters.Add(new ReadOnlyNumberParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "DataLoggingResetTimestamp", FapiParameterType.ClientInput))));
            Parameters.Add(new ReadOnlyNumberParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "DataLoggingRfLinkIdle", FapiParameterType.ClientInput))));
            Parameters.Add(new ReadOnlyNumberParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "DataLoggingRfOff", FapiParameterType.ClientInput))));
            Parameters.Add(new ReadOnlyNumberParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "DataLoggingRfReboot", FapiParameterType.ClientInput))));
            Parameters.Add(new ReadOnlyNumberParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "DataLoggingSbcErrorFlagCount", FapiParameterType.ClientInput))));
            Parameters.Add(new ReadOnlyNumberParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "DataLoggingSbcFaultCount", FapiParameterType.ClientInput))));
            Parameters.Add(new ReadOnlyNumberParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "DataLoggingScChanges", FapiParameterType.ClientInput))));
            Parameters.Add(new ReadOnlyNumberParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "DataLoggingSlkRequests", FapiParameterType.ClientInput))));
            Parameters.Add(new ReadOnlyNumberParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "DataLoggingStreaming", FapiParameterType.ClientInput))));
            Parameters.Add(new ReadOnlyNumberVectorParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "DataLoggingTime", FapiParameterType.ClientInput))));
            Parameters.Add(new ReadOnlyNumberParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "DataLoggingTinVcChanges", FapiParameterType.ClientInput))));
            Parameters.Add(new ReadOnlyNumberParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "DataLoggingTvboxRequests", FapiParameterType.ClientInput))));
            Parameters.Add(new ReadOnlyNumberParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "DataLoggingVcChanges", FapiParameterType.ClientInput))));
            Parameters.Add(new ReadOnlyNumberParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "DataLoggingWatchdogResets", FapiParameterType.ClientInput))));
            Parameters.Add(new ReadOnlyNumberParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "DataLoggingWncRequests", FapiParameterType.ClientInput))));
            Parameters.Add(new ReadOnlyNumberParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "EdcUniqueHiIdentifierHigh", FapiParameterType.ClientInput))));
            Parameters.Add(new ReadOnlyNumberParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "EdcUniqueHiIdentifierLow", FapiParameterType.ClientInput))));
            Parameters.Add(new ReadOnlyNumberVectorParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "FitPacketClasses", FapiParameterType.ClientInput))));
            Parameters.Add(new ReadOnlyNumberVectorParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "FitPacketHp", FapiParameterType.ClientInput))));
            Parameters.Add(new ReadOnlyNumberVectorParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "FitPacketLevels", FapiParameterType.ClientInput))));
            Parameters.Add(new ReadOnlyNumberVectorParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "FitPacketMobilityClass", FapiParameterType.ClientInput))));
            Parameters.Add(new ReadOnlyNumberParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "FitPacketNumber", FapiParameterType.ClientInput))));
            Parameters.Add(new ReadOnlyNumberVectorParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "FitPacketOwnVoice", FapiParameterType.ClientInput))));
            Parameters.Add(new ReadOnlyNumberVectorParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "FitPacketStepCounter", FapiParameterType.ClientInput))));
            Parameters.Add(new ReadOnlyNumberVectorParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "FitPacketWindActivity", FapiParameterType.ClientInput))));
            Parameters.Add(new ReadOnlyStepParameterAccessor<YesNoStep>(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "IsLoggedDataModifiedByProgramHandling", FapiParameterType.ClientInput), YesNoStep.Steps), unknownStepCallback));
            Parameters.Add(new ReadOnlyNumberParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "LatestFitPacket", FapiParameterType.ClientOutput))));
            Parameters.Add(new ReadOnlyNumberParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "SnapshotBinauralAdaption", FapiParameterType.ClientInput))));
            Parameters.Add(new ReadOnlyNumberParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "SnapshotClasses", FapiParameterType.ClientInput))));
            Parameters.Add(new ReadOnlyNumberParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "SnapshotClassifierNoiseLevel", FapiParameterType.ClientInput))));
            Parameters.Add(new ReadOnlyNumberParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "SnapshotEstimatedSnr", FapiParameterType.ClientInput))));
            Parameters.Add(new ReadOnlyNumberParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "SnapshotHp", FapiParameterType.ClientInput))));
            Parameters.Add(new ReadOnlyNumberParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "SnapshotLevel", FapiParameterType.ClientInput))));
            Parameters.Add(new ReadOnlyNumberParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "SnapshotMiLinkStatus", FapiParameterType.ClientInput))));
            Parameters.Add(new ReadOnlyNumberParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "SnapshotMobilityClass", FapiParameterType.ClientInput))));
            Parameters.Add(new ReadOnlyNumberParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "SnapshotNarrowFocusEffect", FapiParameterType.ClientInput))));
            Parameters.Add(new ReadOnlyNumberParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "SnapshotOwnVoice", FapiParameterType.ClientInput))));
            Parameters.Add(new ReadOnlyNumberParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "SnapshotWalkingDecision", FapiParameterType.ClientInput))));
            Parameters.Add(new ReadOnlyNumberParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "SnapshotWindActivity", FapiParameterType.ClientInput))));
            Parameters.Add(new ReadOnlyNumberCommandParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "DataLoggingReset", FapiParameterType.Command))));
            Parameters.Add(new ReadOnlyNumberCommandParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "FitDataReset", FapiParameterType.Command))));
            Parameters.Add(new ReadOnlyNumberCommandParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "PmicBsohReset", FapiParameterType.Command))));
            Parameters.Add(new ReadOnlyNumberCommandParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "SetInitialBsohChargeCycleCount", FapiParameterType.Command))));
            Parameters.Add(new ReadOnlyNumberCommandParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "UpdateFitPacket", FapiParameterType.Command))));
        }
    }
}
