/*
 * Writes the near-end listening enhancement flag as a permanent setting through the aux-mode
 * service, then reads the resulting step back and returns its ID. The constructor looks up the
 * aux-mode contract version once and stores it. InitFapiRequest and Deserialize then pick the same
 * contract branch. A version equal to 3.0 uses the 3.0 communication and viewer types, and every
 * other version falls through to the 4.0 types.
 */
using System;
using FapiAccessLayer;
using FapiAccessLayer.ProductFapiService.AuxMode;
using FapiAccessLayer.ProductFapiConfiguration.AuxMode;
using Foundation.Core.BusinessLayer.DataStructures.FapiServiceStructure;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;

namespace Fapi.Core.Internals.HiCommands.FapiCommandImplementations
{
    /// <summary>
    /// Implements setting of the Near-end Listening enhancement value in the earpiece.
    /// </summary>
    internal class SetAudioStreamingNeleStateFapiCommand : Contracts.FapiHiCommandBase
    {
        private readonly bool _neleState;
        /// <summary>
        /// Set only in the constructor. Both methods test it against 3.0 in the same way, so the
        /// request builder and the reader always address the same contract.
        /// </summary>
        private readonly Version _auxModeContractVersion;

        public SetAudioStreamingNeleStateFapiCommand(bool neleState, IUnknownStepCallback unknownStepCallback)
            : base(unknownStepCallback)
        {
            _neleState = neleState;
            _auxModeContractVersion = FapiRepository.GetContractVersion(FapiAccessLayer.ProductFapiService.AuxMode.Service.Id);
        }

        protected override FapiRequest InitFapiRequest()
        {
            // This is exact equality, not a major-version check, so a 3.1 contract would not match
            // and would go through the 4.0 types.
            if(_auxModeContractVersion.Equals(new Version(3, 0)))
            {
                // True maps to the Enabled step and false to the Disabled step of the user-disable
                // setting. The chain's result is cast back to FapiCommunication before it is
                // serialized.
                return ((FapiCommunication)CreateFapiCommunication()
                .AsPermanentSetting()
                .SelectService<Communication_3_0>()
                .SetNearEndListeningEnhancementUserDisable(_neleState ? NearEndListeningEnhancementUserDisableStep_3_0.Enabled
                : NearEndListeningEnhancementUserDisableStep_3_0.Disabled)).SerializeFapiCommunicationRequest();            
            }

            return ((FapiCommunication)CreateFapiCommunication()
                .AsPermanentSetting()
                .SelectService<Communication_4_0>()
                .SetNearEndListeningEnhancementUserDisable(_neleState ? NearEndListeningEnhancementUserDisableStep_4_0.Enabled
                : NearEndListeningEnhancementUserDisableStep_4_0.Disabled)).SerializeFapiCommunicationRequest();
        }

        public override object Deserialize()
        {
            if(_auxModeContractVersion.Equals(new Version(3,0)))
            {
                // Returns the ID of the step now held for the setting rather than an error code.
                return ((Step)GetFapiSettingsViewer()
                .SelectService<SettingViewer_3_0>()
                .NearEndListeningEnhancementUserDisable.Value).ID;
            }

            return ((Step)GetFapiSettingsViewer()
                .SelectService<SettingViewer_4_0>()
                .NearEndListeningEnhancementUserDisable.Value).ID;
        }
    }
}
