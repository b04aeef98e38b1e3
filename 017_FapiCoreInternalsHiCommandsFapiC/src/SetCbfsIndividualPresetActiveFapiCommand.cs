/*
 * Builds a permanent-setting request that turns the CbfsIndividualPresetActive setting on or off
 * through the 5.1 Communication class, then reads the answer through the 5.1 SettingViewer. No
 * contract version is looked up, so the 5.1 classes are used every time.
 */
using Fapi.Core.Contracts;
using Foundation.Core.BusinessLayer.DataStructures.FapiServiceStructure;
using FapiAccessLayer;
using FapiAccessLayer.ProductFapiService.ClassBasedFrequencyShaping;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;

namespace Fapi.Core.Internals.HiCommands.FapiCommandImplementations
{
    internal class SetCbfsIndividualPresetActiveFapiCommand : FapiHiCommandBase
    {
        private readonly bool _activeState;

        public SetCbfsIndividualPresetActiveFapiCommand(bool activeState, IUnknownStepCallback unknownStepCallback)
            : base(unknownStepCallback)
        {
            _activeState = activeState;
        }

        protected override FapiRequest InitFapiRequest()
        {
            return CreateFapiCommunication()
                .AsPermanentSetting()
                .SelectService<Communication_5_1>()
                .SetCbfsIndividualPresetActive(_activeState)
                .SerializeFapiCommunicationRequest();
        }

        /// <summary>
        /// Returns the ID of the CbfsIndividualPresetActive value shown by the viewer, boxed as
        /// object, rather than an error code as the sibling set commands return.
        /// </summary>
        public override object Deserialize()
        {
            return GetFapiSettingsViewer()
                .SelectService<SettingViewer_5_1>()
                .CbfsIndividualPresetActive.Value.ID;
        }
    }
}
