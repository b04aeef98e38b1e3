// Generated FAPI access layer (service descriptions, request builders, setting viewers) for the
// services the app uses. Each member names its service parameter; the framework carries it.
using System.Collections.Generic;
using System.Linq;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;
using FapiAccessLayer.ProductFapiConfiguration.ChannelGain;

namespace FapiAccessLayer.ProductFapiService.ChannelGain
{
    public static class Service
    {
        public const int Id = 2;

        public const string Name = "ChannelGain";
    }

    public abstract class ChannelGainCommunication<TSelf> : FapiCommunication where TSelf : ChannelGainCommunication<TSelf>
    {
        public TSelf GetGainLimitOffsets(int programId)
        {
            Read(new FapiParameterID(Service.Id, "GainLimitOffsets", FapiParameterType.ClientOutput), programId);
            return (TSelf)this;
        }

        public TSelf GetPhysicalGains()
        {
            Read(new FapiParameterID(Service.Id, "PhysicalGains", FapiParameterType.ClientOutput));
            return (TSelf)this;
        }

        public TSelf GetBroadbandGainLimit()
        {
            Read(new FapiParameterID(Service.Id, "BroadbandGainLimit", FapiParameterType.ClientOutput));
            return (TSelf)this;
        }

        public TSelf GetMaskModeGainOffsets()
        {
            Read(new FapiParameterID(Service.Id, "MaskModeGainOffsets", FapiParameterType.ClientOutput));
            return (TSelf)this;
        }
    }

    [ImplementsService(Name = "ChannelGain", ID = Service.Id, Version = "3.1", IsReleased = true)]
    public class Communication_3_1 : ChannelGainCommunication<Communication_3_1>
    {
    }

    [ImplementsService(Name = "ChannelGain", ID = Service.Id, Version = "3.1", IsReleased = true)]
    public class SettingViewer_3_1 : FapiSettingViewer
    {
        public SettingViewer_3_1(IUnknownStepCallback unknownStepCallback, FapiRequest fapiRequest) : base(fapiRequest, unknownStepCallback)
        {
            GainLimitOffsets = new ReadOnlyProgramDependentStepVectorParameterAccessor<GainLimitOffsetsStep_3_1>(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "GainLimitOffsets", FapiParameterType.ClientOutput), GainLimitOffsetsStep_3_1.Steps), unknownStepCallback);
            PhysicalGains = new ReadOnlyNumberVectorParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "PhysicalGains", FapiParameterType.ClientOutput)));
            BroadbandGainLimit = new ReadOnlyNumberParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "BroadbandGainLimit", FapiParameterType.ClientOutput)));
            MaskModeGainOffsets = new ReadOnlyNumberVectorParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "MaskModeGainOffsets", FapiParameterType.ClientOutput)));
        }

        public virtual ReadOnlyProgramDependentStepVectorParameterAccessor<GainLimitOffsetsStep_3_1> GainLimitOffsets { get; }

        public virtual ReadOnlyNumberVectorParameterAccessor PhysicalGains { get; }

        public virtual ReadOnlyNumberParameterAccessor BroadbandGainLimit { get; }

        public virtual ReadOnlyNumberVectorParameterAccessor MaskModeGainOffsets { get; }
    }

    [ImplementsService(Name = "ChannelGain", ID = Service.Id, Version = "3.3", IsReleased = true)]
    public class Communication_3_3 : ChannelGainCommunication<Communication_3_3>
    {
    }

    [ImplementsService(Name = "ChannelGain", ID = Service.Id, Version = "3.3", IsReleased = true)]
    public class SettingViewer_3_3 : FapiSettingViewer
    {
        public SettingViewer_3_3(IUnknownStepCallback unknownStepCallback, FapiRequest fapiRequest) : base(fapiRequest, unknownStepCallback)
        {
            GainLimitOffsets = new ReadOnlyProgramDependentStepVectorParameterAccessor<GainLimitOffsetsStep_3_3>(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "GainLimitOffsets", FapiParameterType.ClientOutput), GainLimitOffsetsStep_3_3.Steps), unknownStepCallback);
            PhysicalGains = new ReadOnlyNumberVectorParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "PhysicalGains", FapiParameterType.ClientOutput)));
            BroadbandGainLimit = new ReadOnlyNumberParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "BroadbandGainLimit", FapiParameterType.ClientOutput)));
            MaskModeGainOffsets = new ReadOnlyNumberVectorParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "MaskModeGainOffsets", FapiParameterType.ClientOutput)));
        }

        public virtual ReadOnlyProgramDependentStepVectorParameterAccessor<GainLimitOffsetsStep_3_3> GainLimitOffsets { get; }

        public virtual ReadOnlyNumberVectorParameterAccessor PhysicalGains { get; }

        public virtual ReadOnlyNumberParameterAccessor BroadbandGainLimit { get; }

        public virtual ReadOnlyNumberVectorParameterAccessor MaskModeGainOffsets { get; }
    }
}
