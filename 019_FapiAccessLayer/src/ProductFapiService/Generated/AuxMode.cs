// Generated FAPI access layer (service descriptions, request builders, setting viewers) for the
// services the app uses. Each member names its service parameter; the framework carries it.
using System.Collections.Generic;
using System.Linq;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;
using FapiAccessLayer.ProductFapiConfiguration.AuxMode;

namespace FapiAccessLayer.ProductFapiService.AuxMode
{
    public static class Service
    {
        public const int Id = 1;

        public const string Name = "AuxMode";
    }

    [ImplementsService(Name = "AuxMode", ID = Service.Id, Version = "3.0", IsReleased = true)]
    public class Communication_3_0 : FapiCommunication
    {
        public Communication_3_0 SetNearEndListeningEnhancementUserDisable(NearEndListeningEnhancementUserDisableStep_3_0 value)
        {
            Write(new FapiParameterID(Service.Id, "NearEndListeningEnhancementUserDisable", FapiParameterType.ClientInput), null, value.ID);
            return this;
        }

        public Communication_3_0 SendAudioStreamingRemoteMicEnableCommand(OnOffStep state)
        {
            Command(new FapiParameterID(Service.Id, "AudioStreamingRemoteMicEnable", FapiParameterType.Command), state.ID);
            return this;
        }

        public Communication_3_0 SendAudioStreamingTvBoxEnableCommand(OnOffStep state)
        {
            Command(new FapiParameterID(Service.Id, "AudioStreamingTvBoxEnable", FapiParameterType.Command), state.ID);
            return this;
        }
    }

    [ImplementsService(Name = "AuxMode", ID = Service.Id, Version = "3.0", IsReleased = true)]
    public class SettingViewer_3_0 : FapiSettingViewer
    {
        public SettingViewer_3_0(IUnknownStepCallback unknownStepCallback, FapiRequest fapiRequest) : base(fapiRequest, unknownStepCallback)
        {
            NearEndListeningEnhancementUserDisable = new ReadOnlyStepParameterAccessor<NearEndListeningEnhancementUserDisableStep_3_0>(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "NearEndListeningEnhancementUserDisable", FapiParameterType.ClientInput), NearEndListeningEnhancementUserDisableStep_3_0.Steps), unknownStepCallback);
            AudioStreamingRemoteMicEnable = new ReadOnlyNumberCommandParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "AudioStreamingRemoteMicEnable", FapiParameterType.Command)));
            AudioStreamingTvBoxEnable = new ReadOnlyNumberCommandParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "AudioStreamingTvBoxEnable", FapiParameterType.Command)));
        }

        public virtual ReadOnlyStepParameterAccessor<NearEndListeningEnhancementUserDisableStep_3_0> NearEndListeningEnhancementUserDisable { get; }

        public virtual ReadOnlyNumberCommandParameterAccessor AudioStreamingRemoteMicEnable { get; }

        public virtual ReadOnlyNumberCommandParameterAccessor AudioStreamingTvBoxEnable { get; }
    }

    [ImplementsService(Name = "AuxMode", ID = Service.Id, Version = "4.0", IsReleased = true)]
    public class Communication_4_0 : FapiCommunication
    {
        public Communication_4_0 SetNearEndListeningEnhancementUserDisable(NearEndListeningEnhancementUserDisableStep_4_0 value)
        {
            Write(new FapiParameterID(Service.Id, "NearEndListeningEnhancementUserDisable", FapiParameterType.ClientInput), null, value.ID);
            return this;
        }

        public Communication_4_0 SendAudioStreamingRemoteMicEnableCommand(OnOffStep state)
        {
            Command(new FapiParameterID(Service.Id, "AudioStreamingRemoteMicEnable", FapiParameterType.Command), state.ID);
            return this;
        }

        public Communication_4_0 SendAudioStreamingTvBoxEnableCommand(OnOffStep state)
        {
            Command(new FapiParameterID(Service.Id, "AudioStreamingTvBoxEnable", FapiParameterType.Command), state.ID);
            return this;
        }
    }

    [ImplementsService(Name = "AuxMode", ID = Service.Id, Version = "4.0", IsReleased = true)]
    public class SettingViewer_4_0 : FapiSettingViewer
    {
        public SettingViewer_4_0(IUnknownStepCallback unknownStepCallback, FapiRequest fapiRequest) : base(fapiRequest, unknownStepCallback)
        {
            NearEndListeningEnhancementUserDisable = new ReadOnlyStepParameterAccessor<NearEndListeningEnhancementUserDisableStep_4_0>(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "NearEndListeningEnhancementUserDisable", FapiParameterType.ClientInput), NearEndListeningEnhancementUserDisableStep_4_0.Steps), unknownStepCallback);
            AudioStreamingRemoteMicEnable = new ReadOnlyNumberCommandParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "AudioStreamingRemoteMicEnable", FapiParameterType.Command)));
            AudioStreamingTvBoxEnable = new ReadOnlyNumberCommandParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "AudioStreamingTvBoxEnable", FapiParameterType.Command)));
        }

        public virtual ReadOnlyStepParameterAccessor<NearEndListeningEnhancementUserDisableStep_4_0> NearEndListeningEnhancementUserDisable { get; }

        public virtual ReadOnlyNumberCommandParameterAccessor AudioStreamingRemoteMicEnable { get; }

        public virtual ReadOnlyNumberCommandParameterAccessor AudioStreamingTvBoxEnable { get; }
    }
}
