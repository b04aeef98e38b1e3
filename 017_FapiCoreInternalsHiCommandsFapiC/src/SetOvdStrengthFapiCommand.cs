/*
 * Writes the own-voice-detection strength as a permanent setting through the 3.0 service types and
 * reads the stored step back. No contract-version check is made, so every device is addressed with
 * the 3.0 types.
 */
using Fapi.Core.Contracts;
using FapiAccessLayer;
using FapiAccessLayer.ProductFapiService.OwnVoiceDetection;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;
using Foundation.Core.BusinessLayer.DataStructures.OwnVoiceDetection;

namespace Fapi.Core.Internals.HiCommands.FapiCommandImplementations
{
    internal class SetOvdStrengthFapiCommand : FapiHiCommandBase
    {
        /// <summary>
        /// Zero-based step equal to the strength's underlying enum value minus one. For example, a
        /// value of 1 is sent as step 0.
        /// </summary>
        private readonly int _ovdStrength;

        public SetOvdStrengthFapiCommand(OvdStrength ovdStrength, IUnknownStepCallback unknownStepCallback) : base(
            unknownStepCallback)
        {
            _ovdStrength = (int)ovdStrength - 1;
        }

        protected override FapiRequest InitFapiRequest()
        {
            return CreateFapiCommunication()
                   .AsPermanentSetting()
                   .SelectService<Communication_3_0>()
                   .SetOvdStrength((FapiAccessLayer.ProductFapiConfiguration.OwnVoiceDetection.OvdStrengthStep_3_0)_ovdStrength)
                   .SerializeFapiCommunicationRequest();
        }

        public override object Deserialize()
        {
            return (int)GetFapiSettingsViewer().SelectService<SettingViewer_3_0>().OvdStrength.Value.ID;
        }
    }
}
