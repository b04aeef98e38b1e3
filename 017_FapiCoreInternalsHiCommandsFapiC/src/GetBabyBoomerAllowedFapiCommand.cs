namespace Fapi.Core.Internals.HiCommands.FapiCommandImplementations
{
    using System;

    using global::Fapi.Core.Contracts;

    using FapiAccessLayer;
    using FapiAccessLayer.ProductFapiService.BabyBoomer;
    using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;

    /// <summary>
    /// Reads whether BabyBoomer is allowed: BabyBoomerAllowed for service 1.0; from 3.0 boost and
    /// relax mode, which SetBabyBoomerAllowed sets together, must both be allowed.
    /// </summary>
    internal class GetBabyBoomerAllowedFapiCommand : FapiHiCommandBase
    {
        private readonly Version _babyBoomerContractVersion;

        public GetBabyBoomerAllowedFapiCommand(IUnknownStepCallback unknownStepCallback) : base(unknownStepCallback)
        {
            _babyBoomerContractVersion = FapiRepository.GetContractVersion(Service.Id);
        }

        protected override FapiRequest InitFapiRequest()
        {
            if (_babyBoomerContractVersion.Equals(new Version(1, 0)))
            {
                return CreateFapiCommunication().AsReadOnlySetting().SelectService<Communication_1_0>()
                    .GetBabyBoomerAllowed().SerializeFapiCommunicationRequest();
            }

            return CreateFapiCommunication().AsReadOnlySetting().SelectService<Communication_3_0>()
                .GetBoostModeAllowed().GetRelaxModeAllowed().SerializeFapiCommunicationRequest();
        }

        public override object Deserialize()
        {
            if (_babyBoomerContractVersion.Equals(new Version(1, 0)))
            {
                return GetFapiSettingsViewer().SelectService<SettingViewer_1_0>().BabyBoomerAllowed.Value.ToBool();
            }

            var viewer = GetFapiSettingsViewer().SelectService<SettingViewer_3_0>();
            return viewer.BoostModeAllowed.Value.ToBool() && viewer.RelaxModeAllowed.Value.ToBool();
        }
    }

    /// <summary>Reads the BabyBoomer mode the aid holds (the state SetBabyBoomerEnabledFapiCommand sets).</summary>
    internal class GetBabyBoomerEnabledFapiCommand : FapiHiCommandBase
    {
        private readonly Version _babyBoomerContractVersion;

        public GetBabyBoomerEnabledFapiCommand(IUnknownStepCallback unknownStepCallback) : base(unknownStepCallback)
        {
            _babyBoomerContractVersion = FapiRepository.GetContractVersion(Service.Id);
        }

        protected override FapiRequest InitFapiRequest()
        {
            if (_babyBoomerContractVersion.Equals(new Version(1, 0)))
            {
                return CreateFapiCommunication().AsReadOnlySetting().SelectService<Communication_1_0>()
                    .GetBabyBoomerEnable().SerializeFapiCommunicationRequest();
            }

            return CreateFapiCommunication().AsReadOnlySetting().SelectService<Communication_3_0>()
                .GetBabyBoomerEnable().SerializeFapiCommunicationRequest();
        }

        public override object Deserialize()
        {
            if (_babyBoomerContractVersion.Equals(new Version(1, 0)))
            {
                return (Foundation.Core.Models.BabyBoomerMode)GetFapiSettingsViewer().SelectService<SettingViewer_1_0>().BabyBoomerEnable.Value.ID;
            }

            return (Foundation.Core.Models.BabyBoomerMode)GetFapiSettingsViewer().SelectService<SettingViewer_3_0>().BabyBoomerEnable.Value.ID;
        }
    }

    /// <summary>Reads whether the digital assistant settings were changed.</summary>
    internal class GetDigitalAssistantSettingsChangedFapiCommand : FapiHiCommandBase
    {
        public GetDigitalAssistantSettingsChangedFapiCommand(IUnknownStepCallback unknownStepCallback) : base(unknownStepCallback)
        {
        }

        protected override FapiRequest InitFapiRequest()
        {
            return CreateFapiCommunication().AsReadOnlySetting()
                .SelectService<FapiAccessLayer.ProductFapiService.DigitalAssistant.Communication_1_0>()
                .GetDigitalAssistantSettingsChanged().SerializeFapiCommunicationRequest();
        }

        public override object Deserialize()
        {
            return GetFapiSettingsViewer().SelectService<FapiAccessLayer.ProductFapiService.DigitalAssistant.SettingViewer_1_0>()
                .DigitalAssistantSettingsChanged.Value.ToBool();
        }
    }
}
