// Generated FAPI access layer (service descriptions, request builders, setting viewers) for the
// services the app uses. Each member names its service parameter; the framework carries it.
using System.Collections.Generic;
using System.Linq;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;

namespace FapiAccessLayer.ProductFapiService.VersionInfo
{
    public static class Service
    {
        public const int Id = 20;

        public const string Name = "VersionInfo";
    }

    [ImplementsService(Name = "VersionInfo", ID = Service.Id, Version = "2.3", IsReleased = true)]
    public class Communication_2_3 : FapiCommunication
    {
        public Communication_2_3 GetRfFirmwareVersionMajor()
        {
            Read(new FapiParameterID(Service.Id, "RfFirmwareVersionMajor", FapiParameterType.ClientOutput));
            return this;
        }

        public Communication_2_3 GetRfFirmwareVersionMinor()
        {
            Read(new FapiParameterID(Service.Id, "RfFirmwareVersionMinor", FapiParameterType.ClientOutput));
            return this;
        }

        public Communication_2_3 GetRfFirmwareVersionBuild()
        {
            Read(new FapiParameterID(Service.Id, "RfFirmwareVersionBuild", FapiParameterType.ClientOutput));
            return this;
        }

        public Communication_2_3 GetRuleSetVersionMajor()
        {
            Read(new FapiParameterID(Service.Id, "RuleSetVersionMajor", FapiParameterType.ClientOutput));
            return this;
        }

        public Communication_2_3 GetRuleSetVersionMinor()
        {
            Read(new FapiParameterID(Service.Id, "RuleSetVersionMinor", FapiParameterType.ClientOutput));
            return this;
        }

        public Communication_2_3 GetRuleSetVersionBuild()
        {
            Read(new FapiParameterID(Service.Id, "RuleSetVersionBuild", FapiParameterType.ClientOutput));
            return this;
        }
    }

    [ImplementsService(Name = "VersionInfo", ID = Service.Id, Version = "2.3", IsReleased = true)]
    public class SettingViewer_2_3 : FapiSettingViewer
    {
        public SettingViewer_2_3(IUnknownStepCallback unknownStepCallback, FapiRequest fapiRequest) : base(fapiRequest, unknownStepCallback)
        {
            RfFirmwareVersionMajor = new ReadOnlyNumberParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "RfFirmwareVersionMajor", FapiParameterType.ClientOutput)));
            RfFirmwareVersionMinor = new ReadOnlyNumberParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "RfFirmwareVersionMinor", FapiParameterType.ClientOutput)));
            RfFirmwareVersionBuild = new ReadOnlyNumberParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "RfFirmwareVersionBuild", FapiParameterType.ClientOutput)));
            RuleSetVersionMajor = new ReadOnlyNumberParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "RuleSetVersionMajor", FapiParameterType.ClientOutput)));
            RuleSetVersionMinor = new ReadOnlyNumberParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "RuleSetVersionMinor", FapiParameterType.ClientOutput)));
            RuleSetVersionBuild = new ReadOnlyNumberParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "RuleSetVersionBuild", FapiParameterType.ClientOutput)));
        }

        public virtual ReadOnlyNumberParameterAccessor RfFirmwareVersionMajor { get; }

        public virtual ReadOnlyNumberParameterAccessor RfFirmwareVersionMinor { get; }

        public virtual ReadOnlyNumberParameterAccessor RfFirmwareVersionBuild { get; }

        public virtual ReadOnlyNumberParameterAccessor RuleSetVersionMajor { get; }

        public virtual ReadOnlyNumberParameterAccessor RuleSetVersionMinor { get; }

        public virtual ReadOnlyNumberParameterAccessor RuleSetVersionBuild { get; }
    }
}
