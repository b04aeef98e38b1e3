/*
 * Writes whether the BabyBoomer feature may be used, as a permanent setting, and returns error
 * information from the reply. With BabyBoomer contract 1.0, a single allowed flag is written and
 * its error code is returned. With any other version, the same value goes into both the boost-mode
 * and relax-mode allowed settings of the 3.0 contract, and both results are checked. The contract
 * version is captured at construction, so the two methods take matching branches.
 */
using System;
using FapiAccessLayer;
using FapiAccessLayer.ProductFapiService.BabyBoomer;
using FapiAccessLayer.ProductFapiConfiguration.BabyBoomer;
using Foundation.Core.BusinessLayer.DataStructures.FapiServiceStructure;
using Foundation.Core.BusinessLayer.Logger;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;

namespace Fapi.Core.Internals.HiCommands.FapiCommandImplementations
{
    /// <summary>
    /// Implements the command to allow BabyBoomer implicitly.
    /// </summary>
    internal class SetBabyBoomerAllowedFapiCommand : Contracts.FapiHiCommandBase
    {
        private readonly bool _allowed;
        private readonly Version _babyBoomerContractVersion;

        public SetBabyBoomerAllowedFapiCommand(bool babyBoomerAllowed, IUnknownStepCallback unknownStepCallback)
            : base(unknownStepCallback)
        {
            _allowed = babyBoomerAllowed;
            _babyBoomerContractVersion = FapiRepository.GetContractVersion(FapiAccessLayer.ProductFapiService.BabyBoomer.Service.Id);
        }

        protected override FapiRequest InitFapiRequest()
        {
            if(_babyBoomerContractVersion.Equals(new Version(1,0)))
            {
                Log.Message($"[BabyBoomer] Set Baby Boomer Allowed: {_allowed};");
                return ((FapiCommunication)this.CreateFapiCommunication()
                    .AsPermanentSetting()
                    .SelectService<Communication_1_0>()
                    .SetBabyBoomerAllowed((FapiAccessLayer.YesNoLowercaseStep)_allowed)).SerializeFapiCommunicationRequest();
            }
            Log.Message($"[BabyBoomer] Set Boost Mode and Relax Mode Allowed: {_allowed};");
            // Kept in a local variable so that both settings below are added to one request and
            // serialized together. Any version other than 1.0 uses the 3.0 types.
            var fapiCommunication = this.CreateFapiCommunication()
                .AsPermanentSetting();

            // Boost mode and relax mode receive the same value, converted from bool by an explicit
            // cast to YesNoLowercaseStep.
            fapiCommunication
                .SelectService<Communication_3_0>()
                .SetBoostModeAllowed((FapiAccessLayer.YesNoLowercaseStep)_allowed);

            fapiCommunication
                .SelectService<Communication_3_0>()
                .SetRelaxModeAllowed((FapiAccessLayer.YesNoLowercaseStep)_allowed);
            
            return fapiCommunication.SerializeFapiCommunicationRequest();
        }

        public override object Deserialize()
        {
            if(_babyBoomerContractVersion.Equals(new Version(1, 0)))

            {
                int errorCode = GetFapiSettingsViewer()
                .SelectService<SettingViewer_1_0>()
                .BabyBoomerAllowed.ErrorCode ?? 0;
                Log.Message($"[BabyBoomer] Baby Boomer Error Code: {errorCode};");
                return errorCode;
            }
            // One viewer instance serves both reads below.
            var fapiSettingsViewer = GetFapiSettingsViewer();
            int boostModeErrorCode = fapiSettingsViewer
               .SelectService<SettingViewer_3_0>()
               .BoostModeAllowed.ErrorCode ?? 0;

            int relaxModeErrorCode = fapiSettingsViewer
               .SelectService<SettingViewer_3_0>()
               .RelaxModeAllowed.ErrorCode ?? 0;

            // The boost-mode code takes precedence, so if both codes are nonzero only the boost
            // code is returned. For example, boost 0 with relax 7 returns 7.
            if (boostModeErrorCode != 0)
            {
                return boostModeErrorCode;
            }

            if (relaxModeErrorCode != 0)
            {
                return relaxModeErrorCode;
            }
            // Reached only when both codes are 0. This branch then returns null, whereas the 1.0
            // branch returns 0 when there is no error, so callers receive either an int or null.
            Log.Message($"[BabyBoomer] Boost Mode Error Code: {boostModeErrorCode}; Relax Mode Error Code: {relaxModeErrorCode}");
            return null;
        }
    }
}
