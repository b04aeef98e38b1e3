/*
 * Switches TV-box audio streaming on or off through the aux-mode service and returns the error
 * code reported for that command. The contract version is fetched in the constructor. A major
 * version of 3 selects the 3.0 types and any other major selects 4.0, for both sending and
 * reading.
 */
using System;
using FapiAccessLayer;
using FapiAccessLayer.ProductFapiService.AuxMode;
using FapiAccessLayer.ProductFapiConfiguration.AuxMode;
using Foundation.Core.BusinessLayer.DataStructures.FapiServiceStructure;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;

namespace Fapi.Core.Internals.HiCommands.FapiCommandImplementations
{
    internal class SetAudioStreamingTvBoxStateFapiCommand : Contracts.FapiHiCommandBase
    {
        private readonly bool _tvStreamState;
        /// <summary>
        /// Assigned only in the constructor, and both methods test its Major part.
        /// </summary>
        private Version _auxModeContractVersion;

        public SetAudioStreamingTvBoxStateFapiCommand(bool tvStreamState, IUnknownStepCallback unknownStepCallback)
            : base(unknownStepCallback)
        {
            _tvStreamState = tvStreamState;
            _auxModeContractVersion = FapiRepository.GetContractVersion(FapiAccessLayer.ProductFapiService.AuxMode.Service.Id);
        }

        protected override FapiRequest InitFapiRequest()
        {
            if (_auxModeContractVersion.Major == 3)
            {
                // Wrapped as a permanent setting, with the bool converted to an OnOffStep by an
                // explicit cast. This 3.0 branch pairs with the 3.0 viewer read in Deserialize.
                return ((FapiCommunication)CreateFapiCommunication()
                    .AsPermanentSetting()
                .SelectService<Communication_3_0>()
                .SendAudioStreamingTvBoxEnableCommand((OnOffStep)_tvStreamState)).SerializeFapiCommunicationRequest();
            }
            return ((FapiCommunication)CreateFapiCommunication()
                .AsPermanentSetting()
                .SelectService<Communication_4_0>()
                .SendAudioStreamingTvBoxEnableCommand((OnOffStep)_tvStreamState)).SerializeFapiCommunicationRequest();
        }

        public override object Deserialize()
        {
            if (_auxModeContractVersion.Major == 3)
            {
                // A null error code becomes 0, so the returned object is always a boxed int.
                return GetFapiSettingsViewer()
                .SelectService<SettingViewer_3_0>()
                .AudioStreamingTvBoxEnable.ErrorCode ?? 0;
            }

            return GetFapiSettingsViewer()
                .SelectService<SettingViewer_4_0>()
                .AudioStreamingTvBoxEnable.ErrorCode ?? 0;
        }
    }
}
