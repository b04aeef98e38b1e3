/*
 * Turns class-based frequency shaping on or off as a permanent setting on the 5.1 contract, then
 * returns the ID of the step read back at index 0.
 */
using System;
using FapiAccessLayer;
using FapiAccessLayer.ProductFapiService.ClassBasedFrequencyShaping;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;

namespace Fapi.Core.Internals.HiCommands.FapiCommandImplementations
{
    /// <summary>
    /// Implements setting the CbfsEnable state
    /// </summary>
    internal class SetCbfsEnableFapiCommand : Contracts.FapiHiCommandBase
    {
        private readonly bool _enabledState;

        public SetCbfsEnableFapiCommand(bool enabledState, IUnknownStepCallback unknownStepCallback)
            : base(unknownStepCallback)
        {
            _enabledState = enabledState;
        }

        protected override FapiRequest InitFapiRequest()
        {
            // The second argument, (Byte)0, pairs with GetValueInProgram(0) in Deserialize.
            // Changing one without the other would read a different slot from the one written.
            return ((FapiCommunication)CreateFapiCommunication()
                .AsPermanentSetting()
                .SelectService<Communication_5_1>()
                .SetCbfsEnable((OnOffLowercaseStep)_enabledState, (Byte)0)).SerializeFapiCommunicationRequest();
        }

        public override object Deserialize()
        {
            // Returns the step ID, not an error code.
            return ((Step)GetFapiSettingsViewer()
                .SelectService<SettingViewer_5_1>()
                .CbfsEnable.GetValueInProgram(0)).ID;
        }
    }
}
