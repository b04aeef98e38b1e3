// Generated FAPI access layer (service descriptions, request builders, setting viewers) for the
// services the app uses. Each member names its service parameter; the framework carries it.
using System.Collections.Generic;
using System.Linq;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;

namespace FapiAccessLayer.ProductFapiService.FourBandEqualizer
{
    public static class Service
    {
        public const int Id = 6;

        public const string Name = "FourBandEqualizer";
    }

    [ImplementsService(Name = "FourBandEqualizer", ID = Service.Id, Version = "3.0", IsReleased = true)]
    public class Communication_3_0 : FapiCommunication
    {
        public Communication_3_0 SendSetFourBandEqualizerInCurrentHpCommand(double power, double bass, double treble, double headroom)
        {
            Command(new FapiParameterID(Service.Id, "SetFourBandEqualizerInCurrentHp", FapiParameterType.Command), power, bass, treble, headroom);
            return this;
        }
    }

    [ImplementsService(Name = "FourBandEqualizer", ID = Service.Id, Version = "3.0", IsReleased = true)]
    public class SettingViewer_3_0 : FapiSettingViewer
    {
        public SettingViewer_3_0(IUnknownStepCallback unknownStepCallback, FapiRequest fapiRequest) : base(fapiRequest, unknownStepCallback)
        {
            SetFourBandEqualizerInCurrentHp = new ReadOnlyNumberCommandParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "SetFourBandEqualizerInCurrentHp", FapiParameterType.Command)));
        }

        public virtual ReadOnlyNumberCommandParameterAccessor SetFourBandEqualizerInCurrentHp { get; }
    }
}
