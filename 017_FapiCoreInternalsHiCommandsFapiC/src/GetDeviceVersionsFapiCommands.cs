namespace Fapi.Core.Internals.HiCommands.FapiCommandImplementations
{
    using System;
    using System.Linq;

    using global::Fapi.Core.Contracts;

    using Foundation.Core.Models;

    using FapiAccessLayer;
    using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;
    using ChannelGain = FapiAccessLayer.ProductFapiService.ChannelGain;
    using VersionInfo = FapiAccessLayer.ProductFapiService.VersionInfo;

    /// <summary>Reads the FAPI rule-set version of the hearing aid (VersionInfo 2.3).</summary>
    internal class GetFapiRulesetFapiCommand : FapiHiCommandBase
    {
        public GetFapiRulesetFapiCommand(IUnknownStepCallback unknownStepCallback) : base(unknownStepCallback)
        {
        }

        protected override FapiRequest InitFapiRequest()
        {
            return CreateFapiCommunication().AsReadOnlySetting().SelectService<VersionInfo.Communication_2_3>()
                .GetRuleSetVersionMajor().GetRuleSetVersionMinor().GetRuleSetVersionBuild()
                .SerializeFapiCommunicationRequest();
        }

        public override object Deserialize()
        {
            var viewer = GetFapiSettingsViewer().SelectService<VersionInfo.SettingViewer_2_3>();
            return new Version((int)viewer.RuleSetVersionMajor.Value, (int)viewer.RuleSetVersionMinor.Value, (int)viewer.RuleSetVersionBuild.Value);
        }
    }

    /// <summary>Reads the channel gains and the mask-mode gain offsets (ChannelGain 3.1, else 3.3).</summary>
    internal class GetChannelGainInformationFapiCommand : FapiHiCommandBase
    {
        private readonly Version _channelGainContractVersion;

        public GetChannelGainInformationFapiCommand(IUnknownStepCallback unknownStepCallback) : base(unknownStepCallback)
        {
            _channelGainContractVersion = FapiRepository.GetContractVersion(ChannelGain.Service.Id);
        }

        protected override FapiRequest InitFapiRequest()
        {
            if (_channelGainContractVersion.Equals(new Version(3, 1)))
            {
                return CreateFapiCommunication().AsReadOnlySetting().SelectService<ChannelGain.Communication_3_1>()
                    .GetPhysicalGains().GetMaskModeGainOffsets().SerializeFapiCommunicationRequest();
            }

            return CreateFapiCommunication().AsReadOnlySetting().SelectService<ChannelGain.Communication_3_3>()
                .GetPhysicalGains().GetMaskModeGainOffsets().SerializeFapiCommunicationRequest();
        }

        public override object Deserialize()
        {
            if (_channelGainContractVersion.Equals(new Version(3, 1)))
            {
                var viewer31 = GetFapiSettingsViewer().SelectService<ChannelGain.SettingViewer_3_1>();
                return new MaskModeInformation(viewer31.PhysicalGains.GetElements().ToList(), viewer31.MaskModeGainOffsets.GetElements().ToList());
            }

            var viewer = GetFapiSettingsViewer().SelectService<ChannelGain.SettingViewer_3_3>();
            return new MaskModeInformation(viewer.PhysicalGains.GetElements().ToList(), viewer.MaskModeGainOffsets.GetElements().ToList());
        }
    }
}
