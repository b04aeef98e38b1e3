// Generated FAPI access layer (service descriptions, request builders, setting viewers) for the
// services the app uses. Each member names its service parameter; the framework carries it.
using System.Collections.Generic;
using System.Linq;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;
using FapiAccessLayer.ProductFapiConfiguration.ClassBasedFrequencyShaping;

namespace FapiAccessLayer.ProductFapiService.ClassBasedFrequencyShaping
{
    public static class Service
    {
        public const int Id = 3;

        public const string Name = "ClassBasedFrequencyShaping";
    }

    [ImplementsService(Name = "ClassBasedFrequencyShaping", ID = Service.Id, Version = "5.1", IsReleased = true)]
    public class Communication_5_1 : FapiCommunication
    {
        public Communication_5_1 SetCbfsEnable(OnOffLowercaseStep value, int programId)
        {
            Write(new FapiParameterID(Service.Id, "CbfsEnable", FapiParameterType.ClientInput), programId, value.ID);
            return this;
        }

        public Communication_5_1 SetCbfsIndividualPresetActive(bool value)
        {
            Write(new FapiParameterID(Service.Id, "CbfsIndividualPresetActive", FapiParameterType.ClientInput), null, value ? 1 : 0);
            return this;
        }

        public Communication_5_1 SendCbfsClassFreezeUnfreezeCommand(CommandInput_CbfsClassSelectionStep_5_1 cbfsClass)
        {
            Command(new FapiParameterID(Service.Id, "CbfsClassFreezeUnfreeze", FapiParameterType.Command), cbfsClass.ID);
            return this;
        }

        public Communication_5_1 SetCbfsGainOffsetCar(IEnumerable<CbfsGainOffsetCarStep_5_1> values)
        {
            Write(new FapiParameterID(Service.Id, "CbfsGainOffsetCar", FapiParameterType.ClientInput), null, values.Select(v => (double)v.ID).ToArray());
            return this;
        }

        public Communication_5_1 SetCbfsGainOffsetMusic(IEnumerable<CbfsGainOffsetMusicStep_5_1> values)
        {
            Write(new FapiParameterID(Service.Id, "CbfsGainOffsetMusic", FapiParameterType.ClientInput), null, values.Select(v => (double)v.ID).ToArray());
            return this;
        }

        public Communication_5_1 SetCbfsGainOffsetRelax(IEnumerable<CbfsGainOffsetRelaxStep_5_1> values)
        {
            Write(new FapiParameterID(Service.Id, "CbfsGainOffsetRelax", FapiParameterType.ClientInput), null, values.Select(v => (double)v.ID).ToArray());
            return this;
        }

        public Communication_5_1 SetCbfsGainOffsetChallenging(IEnumerable<CbfsGainOffsetChallengingStep_5_1> values)
        {
            Write(new FapiParameterID(Service.Id, "CbfsGainOffsetChallenging", FapiParameterType.ClientInput), null, values.Select(v => (double)v.ID).ToArray());
            return this;
        }

        public Communication_5_1 SetRawCbfsCr1OffsetCar(IEnumerable<uint> values)
        {
            Write(new FapiParameterID(Service.Id, "RawCbfsCr1OffsetCar", FapiParameterType.ClientInput), null, values.Select(v => (double)v).ToArray());
            return this;
        }

        public Communication_5_1 SetRawCbfsCr1OffsetMusic(IEnumerable<uint> values)
        {
            Write(new FapiParameterID(Service.Id, "RawCbfsCr1OffsetMusic", FapiParameterType.ClientInput), null, values.Select(v => (double)v).ToArray());
            return this;
        }

        public Communication_5_1 SetRawCbfsCr1OffsetRelax(IEnumerable<uint> values)
        {
            Write(new FapiParameterID(Service.Id, "RawCbfsCr1OffsetRelax", FapiParameterType.ClientInput), null, values.Select(v => (double)v).ToArray());
            return this;
        }

        public Communication_5_1 SetRawCbfsCr1OffsetChallenging(IEnumerable<uint> values)
        {
            Write(new FapiParameterID(Service.Id, "RawCbfsCr1OffsetChallenging", FapiParameterType.ClientInput), null, values.Select(v => (double)v).ToArray());
            return this;
        }

        public Communication_5_1 SetRawCbfsCr2OffsetCar(IEnumerable<uint> values)
        {
            Write(new FapiParameterID(Service.Id, "RawCbfsCr2OffsetCar", FapiParameterType.ClientInput), null, values.Select(v => (double)v).ToArray());
            return this;
        }

        public Communication_5_1 SetRawCbfsCr2OffsetMusic(IEnumerable<uint> values)
        {
            Write(new FapiParameterID(Service.Id, "RawCbfsCr2OffsetMusic", FapiParameterType.ClientInput), null, values.Select(v => (double)v).ToArray());
            return this;
        }

        public Communication_5_1 SetRawCbfsCr2OffsetRelax(IEnumerable<uint> values)
        {
            Write(new FapiParameterID(Service.Id, "RawCbfsCr2OffsetRelax", FapiParameterType.ClientInput), null, values.Select(v => (double)v).ToArray());
            return this;
        }

        public Communication_5_1 SetRawCbfsCr2OffsetChallenging(IEnumerable<uint> values)
        {
            Write(new FapiParameterID(Service.Id, "RawCbfsCr2OffsetChallenging", FapiParameterType.ClientInput), null, values.Select(v => (double)v).ToArray());
            return this;
        }

        public Communication_5_1 GetCbfsEnable(int programId)
        {
            Read(new FapiParameterID(Service.Id, "CbfsEnable", FapiParameterType.ClientInput), programId);
            return this;
        }

        public Communication_5_1 GetCbfsGainOffsetCar()
        {
            Read(new FapiParameterID(Service.Id, "CbfsGainOffsetCar", FapiParameterType.ClientInput));
            return this;
        }

        public Communication_5_1 GetCbfsGainOffsetMusic()
        {
            Read(new FapiParameterID(Service.Id, "CbfsGainOffsetMusic", FapiParameterType.ClientInput));
            return this;
        }

        public Communication_5_1 GetCbfsGainOffsetRelax()
        {
            Read(new FapiParameterID(Service.Id, "CbfsGainOffsetRelax", FapiParameterType.ClientInput));
            return this;
        }

        public Communication_5_1 GetCbfsGainOffsetChallenging()
        {
            Read(new FapiParameterID(Service.Id, "CbfsGainOffsetChallenging", FapiParameterType.ClientInput));
            return this;
        }

        public Communication_5_1 GetRawCbfsCr1OffsetCar()
        {
            Read(new FapiParameterID(Service.Id, "RawCbfsCr1OffsetCar", FapiParameterType.ClientInput));
            return this;
        }

        public Communication_5_1 GetRawCbfsCr1OffsetMusic()
        {
            Read(new FapiParameterID(Service.Id, "RawCbfsCr1OffsetMusic", FapiParameterType.ClientInput));
            return this;
        }

        public Communication_5_1 GetRawCbfsCr1OffsetRelax()
        {
            Read(new FapiParameterID(Service.Id, "RawCbfsCr1OffsetRelax", FapiParameterType.ClientInput));
            return this;
        }

        public Communication_5_1 GetRawCbfsCr1OffsetChallenging()
        {
            Read(new FapiParameterID(Service.Id, "RawCbfsCr1OffsetChallenging", FapiParameterType.ClientInput));
            return this;
        }

        public Communication_5_1 GetRawCbfsCr2OffsetCar()
        {
            Read(new FapiParameterID(Service.Id, "RawCbfsCr2OffsetCar", FapiParameterType.ClientInput));
            return this;
        }

        public Communication_5_1 GetRawCbfsCr2OffsetMusic()
        {
            Read(new FapiParameterID(Service.Id, "RawCbfsCr2OffsetMusic", FapiParameterType.ClientInput));
            return this;
        }

        public Communication_5_1 GetRawCbfsCr2OffsetRelax()
        {
            Read(new FapiParameterID(Service.Id, "RawCbfsCr2OffsetRelax", FapiParameterType.ClientInput));
            return this;
        }

        public Communication_5_1 GetRawCbfsCr2OffsetChallenging()
        {
            Read(new FapiParameterID(Service.Id, "RawCbfsCr2OffsetChallenging", FapiParameterType.ClientInput));
            return this;
        }
    }

    [ImplementsService(Name = "ClassBasedFrequencyShaping", ID = Service.Id, Version = "5.1", IsReleased = true)]
    public class SettingViewer_5_1 : FapiSettingViewer
    {
        public SettingViewer_5_1(IUnknownStepCallback unknownStepCallback, FapiRequest fapiRequest) : base(fapiRequest, unknownStepCallback)
        {
            CbfsEnable = new ReadOnlyProgramDependentStepParameterAccessor<OnOffLowercaseStep>(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "CbfsEnable", FapiParameterType.ClientInput), OnOffLowercaseStep.Steps), unknownStepCallback);
            CbfsIndividualPresetActive = new ReadOnlyStepParameterAccessor<YesNoStep>(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "CbfsIndividualPresetActive", FapiParameterType.ClientInput), YesNoStep.Steps), unknownStepCallback);
            CbfsClassFreezeUnfreeze = new ReadOnlyNumberCommandParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "CbfsClassFreezeUnfreeze", FapiParameterType.Command)));
            CbfsGainOffsetCar = new ReadOnlyNumberVectorParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "CbfsGainOffsetCar", FapiParameterType.ClientInput)));
            CbfsGainOffsetMusic = new ReadOnlyNumberVectorParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "CbfsGainOffsetMusic", FapiParameterType.ClientInput)));
            CbfsGainOffsetRelax = new ReadOnlyNumberVectorParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "CbfsGainOffsetRelax", FapiParameterType.ClientInput)));
            CbfsGainOffsetChallenging = new ReadOnlyNumberVectorParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "CbfsGainOffsetChallenging", FapiParameterType.ClientInput)));
            RawCbfsCr1OffsetCar = new ReadOnlyNumberVectorParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "RawCbfsCr1OffsetCar", FapiParameterType.ClientInput)));
            RawCbfsCr1OffsetMusic = new ReadOnlyNumberVectorParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "RawCbfsCr1OffsetMusic", FapiParameterType.ClientInput)));
            RawCbfsCr1OffsetRelax = new ReadOnlyNumberVectorParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "RawCbfsCr1OffsetRelax", FapiParameterType.ClientInput)));
            RawCbfsCr1OffsetChallenging = new ReadOnlyNumberVectorParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "RawCbfsCr1OffsetChallenging", FapiParameterType.ClientInput)));
            RawCbfsCr2OffsetCar = new ReadOnlyNumberVectorParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "RawCbfsCr2OffsetCar", FapiParameterType.ClientInput)));
            RawCbfsCr2OffsetMusic = new ReadOnlyNumberVectorParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "RawCbfsCr2OffsetMusic", FapiParameterType.ClientInput)));
            RawCbfsCr2OffsetRelax = new ReadOnlyNumberVectorParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "RawCbfsCr2OffsetRelax", FapiParameterType.ClientInput)));
            RawCbfsCr2OffsetChallenging = new ReadOnlyNumberVectorParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "RawCbfsCr2OffsetChallenging", FapiParameterType.ClientInput)));
        }

        public virtual ReadOnlyProgramDependentStepParameterAccessor<OnOffLowercaseStep> CbfsEnable { get; }

        public virtual ReadOnlyStepParameterAccessor<YesNoStep> CbfsIndividualPresetActive { get; }

        public virtual ReadOnlyNumberCommandParameterAccessor CbfsClassFreezeUnfreeze { get; }

        public virtual ReadOnlyNumberVectorParameterAccessor CbfsGainOffsetCar { get; }

        public virtual ReadOnlyNumberVectorParameterAccessor CbfsGainOffsetMusic { get; }

        public virtual ReadOnlyNumberVectorParameterAccessor CbfsGainOffsetRelax { get; }

        public virtual ReadOnlyNumberVectorParameterAccessor CbfsGainOffsetChallenging { get; }

        public virtual ReadOnlyNumberVectorParameterAccessor RawCbfsCr1OffsetCar { get; }

        public virtual ReadOnlyNumberVectorParameterAccessor RawCbfsCr1OffsetMusic { get; }

        public virtual ReadOnlyNumberVectorParameterAccessor RawCbfsCr1OffsetRelax { get; }

        public virtual ReadOnlyNumberVectorParameterAccessor RawCbfsCr1OffsetChallenging { get; }

        public virtual ReadOnlyNumberVectorParameterAccessor RawCbfsCr2OffsetCar { get; }

        public virtual ReadOnlyNumberVectorParameterAccessor RawCbfsCr2OffsetMusic { get; }

        public virtual ReadOnlyNumberVectorParameterAccessor RawCbfsCr2OffsetRelax { get; }

        public virtual ReadOnlyNumberVectorParameterAccessor RawCbfsCr2OffsetChallenging { get; }
    }
}
