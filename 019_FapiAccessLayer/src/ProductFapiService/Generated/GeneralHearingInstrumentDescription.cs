// Generated FAPI access layer (service descriptions, request builders, setting viewers) for the
// services the app uses. Each member names its service parameter; the framework carries it.
using System.Collections.Generic;
using System.Linq;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;
using FapiAccessLayer.ProductFapiConfiguration.GeneralHearingInstrumentDescription;

namespace FapiAccessLayer.ProductFapiService.GeneralHearingInstrumentDescription
{
    public static class Service
    {
        public const int Id = 7;

        public const string Name = "GeneralHearingInstrumentDescription";
    }

    [ImplementsService(Name = "GeneralHearingInstrumentDescription", ID = Service.Id, Version = "3.1", IsReleased = true)]
    public class Communication_3_1 : FapiCommunication
    {
        public Communication_3_1 GetShellType()
        {
            Read(new FapiParameterID(Service.Id, "ShellType", FapiParameterType.ClientOutput));
            return this;
        }

        public Communication_3_1 GetSuperPower()
        {
            Read(new FapiParameterID(Service.Id, "SuperPower", FapiParameterType.ClientOutput));
            return this;
        }

        public Communication_3_1 GetBrandIdentifier()
        {
            Read(new FapiParameterID(Service.Id, "BrandIdentifier", FapiParameterType.ClientOutput));
            return this;
        }
    }

    [ImplementsService(Name = "GeneralHearingInstrumentDescription", ID = Service.Id, Version = "3.1", IsReleased = true)]
    public class SettingViewer_3_1 : FapiSettingViewer
    {
        public SettingViewer_3_1(IUnknownStepCallback unknownStepCallback, FapiRequest fapiRequest) : base(fapiRequest, unknownStepCallback)
        {
            ShellType = new ReadOnlyStepParameterAccessor<ShellTypeStep_3_1>(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "ShellType", FapiParameterType.ClientOutput), ShellTypeStep_3_1.Steps), unknownStepCallback);
            SuperPower = new ReadOnlyStepParameterAccessor<YesNoStep>(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "SuperPower", FapiParameterType.ClientOutput), YesNoStep.Steps), unknownStepCallback);
            BrandIdentifier = new ReadOnlyNumberParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "BrandIdentifier", FapiParameterType.ClientOutput)));
        }

        public virtual ReadOnlyStepParameterAccessor<ShellTypeStep_3_1> ShellType { get; }

        public virtual ReadOnlyStepParameterAccessor<YesNoStep> SuperPower { get; }

        public virtual ReadOnlyNumberParameterAccessor BrandIdentifier { get; }
    }
}
