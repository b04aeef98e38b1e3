namespace Fapi.Core.Internals.HiCommands.FapiCommandImplementations
{
    using System.Linq;

    using global::Fapi.Core.Contracts;

    using Foundation.Core.BusinessLayer.DataStructures.ExtendedDataCollection;

    using FapiAccessLayer;
    using FapiAccessLayer.ProductFapiService.Datalogging;
    using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;

    /// <summary>
    /// Reads the data logging counters (Datalogging 9.3): time per program, streaming time and
    /// volume changes, into a DataLoggingDto.
    /// </summary>
    internal class GetDataLoggingFapiCommand : FapiHiCommandBase
    {
        public GetDataLoggingFapiCommand(IUnknownStepCallback unknownStepCallback) : base(unknownStepCallback)
        {
        }

        protected override FapiRequest InitFapiRequest()
        {
            return CreateFapiCommunication().AsReadOnlySetting().SelectService<Communication_9_3>()
                .GetDataLoggingTime().GetDataLoggingStreaming().GetDataLoggingVcChanges()
                .SerializeFapiCommunicationRequest();
        }

        public override object Deserialize()
        {
            var viewer = GetFapiSettingsViewer().SelectService<SettingViewer_9_3>();
            var dto = new DataLoggingDto();
            var programTimes = viewer.DataLoggingTime.GetElements().Select(t => (uint)t).ToList();
            for (var program = 0; program < programTimes.Count && program < dto.ProgramUsageMinutes.Count; program++)
            {
                dto.ProgramUsageMinutes[program] = programTimes[program];
            }

            dto.OperationTimeMinutes = (uint)programTimes.Sum(t => (long)t);
            dto.StreamingTimeMinutes = (uint)viewer.DataLoggingStreaming.Value;
            dto.VolumeChanges = (uint)viewer.DataLoggingVcChanges.Value;
            return dto;
        }
    }

    /// <summary>Reads the current fit packet (Datalogging 9.3) into the caller's FitPacketDto.</summary>
    internal class GetFitPacketFapiCommand : FapiHiCommandBase
    {
        private readonly FitPacketDto _fitPacket;

        public GetFitPacketFapiCommand(FitPacketDto fitPacket, IUnknownStepCallback unknownStepCallback) : base(unknownStepCallback)
        {
            _fitPacket = fitPacket ?? new FitPacketDto();
        }

        protected override FapiRequest InitFapiRequest()
        {
            return CreateFapiCommunication().AsReadOnlySetting().SelectService<Communication_9_3>()
                .GetFitPacketNumber().GetLatestFitPacket().GetFitPacketMobilityClass().GetFitPacketStepCounter().GetFitPacketOwnVoice()
                .SerializeFapiCommunicationRequest();
        }

        public override object Deserialize()
        {
            var viewer = GetFapiSettingsViewer().SelectService<SettingViewer_9_3>();
            var mobility = viewer.FitPacketMobilityClass.GetElements().ToList();
            var steps = viewer.FitPacketStepCounter.GetElements().ToList();
            var ownVoice = viewer.FitPacketOwnVoice.GetElements().ToList();

            _fitPacket.PackageNumber = (uint)viewer.FitPacketNumber.Value;
            _fitPacket.DataLoggingLatestFitMinute = (uint)viewer.LatestFitPacket.Value;
            var index = 0;
            foreach (var package in _fitPacket.FitPackages)
            {
                package.MobilityClass = index < mobility.Count ? (uint)mobility[index] : 0;
                package.StepCounter = index < steps.Count ? (uint)steps[index] : (uint?)null;
                package.OwnVoiceSeconds = index < ownVoice.Count ? (uint)ownVoice[index] : 0;
                index++;
            }

            return _fitPacket;
        }
    }

    /// <summary>Reads the snapshot (Datalogging 9.3): the active program.</summary>
    internal class GetSnapshotFapiCommand : FapiHiCommandBase
    {
        public GetSnapshotFapiCommand(IUnknownStepCallback unknownStepCallback) : base(unknownStepCallback)
        {
        }

        protected override FapiRequest InitFapiRequest()
        {
            return CreateFapiCommunication().AsReadOnlySetting().SelectService<Communication_9_3>()
                .GetSnapshotHp().SerializeFapiCommunicationRequest();
        }

        public override object Deserialize()
        {
            var viewer = GetFapiSettingsViewer().SelectService<SettingViewer_9_3>();
            return new SnapshotDto { ActiveProgram = (uint)viewer.SnapshotHp.Value };
        }
    }
}
