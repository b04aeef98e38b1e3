/*
 * Tells the DigitalAssistant service, as a permanent setting, whether the digital assistant
 * settings changed, and reports the device's error code. Only the 1.0 Communication and
 * SettingViewer classes are used, and no contract version is looked up.
 */
using Fapi.Core.Contracts;
using Foundation.Core.BusinessLayer.DataStructures.FapiServiceStructure;
using FapiAccessLayer;
using FapiAccessLayer.ProductFapiService.DigitalAssistant;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;

namespace Fapi.Core.Internals.HiCommands.FapiCommandImplementations
{
    internal class SetDigitalAssistantSettingsChangedFapiCommand : FapiHiCommandBase
    {
        private readonly bool _settingsChanged;
        public SetDigitalAssistantSettingsChangedFapiCommand(bool settingsChanged, IUnknownStepCallback unknownStepCallback)
            : base(unknownStepCallback)
        {
            _settingsChanged = settingsChanged;
        }

        protected override FapiRequest InitFapiRequest()
        {
            return CreateFapiCommunication()
                .AsPermanentSetting()
                .SelectService<Communication_1_0>()
                .SetDigitalAssistantSettingsChanged(_settingsChanged)
                .SerializeFapiCommunicationRequest();
        }

        /// <summary>
        /// Returns the DigitalAssistantSettingsChanged error code boxed, or its type's default when
        /// the response carries none.
        /// </summary>
        public override object Deserialize()
        {
            return GetFapiSettingsViewer()
                .SelectService<SettingViewer_1_0>()
                .DigitalAssistantSettingsChanged.ErrorCode.GetValueOrDefault();
        }
    }
}
