/*
 * Switches the BabyBoomer mode as a temporary setting and returns a bool that is true when the
 * reply carries no error. With BabyBoomer contract 1.0, the mode is written as the enable step.
 * Otherwise the request may first hold a side-look narrow-focus-off command on the
 * user-configurable-features service, chosen by that service's version, followed by the 3.0
 * set-BabyBoomer command, all in one serialized request. Both contract versions are read in the
 * constructor.
 */
using System;
using Foundation.Core.Models;
using Foundation.Core.BusinessLayer.DataStructures.FapiServiceStructure;
using Foundation.Core.BusinessLayer.Logger;
using FapiAccessLayer;
using FapiAccessLayer.ProductFapiService.BabyBoomer;
using FapiAccessLayer.ProductFapiConfiguration.BabyBoomer;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;

namespace Fapi.Core.Internals.HiCommands.FapiCommandImplementations
{
    /// <summary>
    /// Implements setting of the Baby Boomer state.
    /// </summary>
    internal class SetBabyBoomerEnabledFapiCommand : Contracts.FapiHiCommandBase
    {
        private readonly BabyBoomerMode _babyBoomerMode;
        private readonly Version _babyBoomerContractVersion;
        /// <summary>
        /// Consulted only on the non-1.0 path, to decide which narrow-focus-off command, if any,
        /// goes ahead of the BabyBoomer command.
        /// </summary>
        private readonly Version _userConfigurableFeaturesVersion;
        
        public SetBabyBoomerEnabledFapiCommand(BabyBoomerMode babyBoomerMode, IUnknownStepCallback unknownStepCallback)
            : base(unknownStepCallback)
        {
            _babyBoomerMode = babyBoomerMode;
            _babyBoomerContractVersion = FapiRepository.GetContractVersion(FapiAccessLayer.ProductFapiService.BabyBoomer.Service.Id);
            _userConfigurableFeaturesVersion = FapiRepository.GetContractVersion(FapiAccessLayer.ProductFapiService.UserConfigurableFeatures.Service.Id);
        }

        protected override FapiRequest InitFapiRequest()
        {
            // The enum's numeric value is cast directly into the contract step types, so
            // BabyBoomerMode values have to line up with those step values.
            int mode = (int)_babyBoomerMode;
            if (_babyBoomerContractVersion.Equals(new Version(1, 0)))
            {
                Log.Message($"[BabyBoomer] Set Baby Boomer to {_babyBoomerMode}");
                return ((FapiCommunication)CreateFapiCommunication()
                .AsTemporarySetting()
                .SelectService<Communication_1_0>()
                .SetBabyBoomerEnable((BabyBoomerEnableStep_1_0)mode)).SerializeFapiCommunicationRequest();
            }
            Log.Message($"[BabyBoomer] Send Set Baby Boomer Command to {_babyBoomerMode}");
            FapiCommunication fapiCommunication = CreateFapiCommunication()
                    .AsTemporarySetting();
            // Only user-configurable-features versions 2.5, 3.0, 3.1 and 3.2 add the
            // narrow-focus-off command. Any other version, such as 2.4 or 4.0, adds nothing, and
            // the request then holds only the BabyBoomer command.
            switch(_userConfigurableFeaturesVersion.Major)
            {
                case 2:
                    if(_userConfigurableFeaturesVersion.Minor == 5)
                    {
                    fapiCommunication.SelectService<FapiAccessLayer.ProductFapiService.UserConfigurableFeatures.Communication_2_5>().SendSideLookNarrowFocusOffCommand();                        
                    }

                    break;
                case 3:
                    if(_userConfigurableFeaturesVersion.Minor == 0)
                    {
                    fapiCommunication.SelectService<FapiAccessLayer.ProductFapiService.UserConfigurableFeatures.Communication_3_0>().SendSideLookNarrowFocusOffCommand();                        
                    }
                    else if(_userConfigurableFeaturesVersion.Minor == 1)
                    {
                    fapiCommunication.SelectService<FapiAccessLayer.ProductFapiService.UserConfigurableFeatures.Communication_3_1>().SendSideLookNarrowFocusOffCommand();                        
                    }
                                        else if(_userConfigurableFeaturesVersion.Minor == 2)
                    {
                    fapiCommunication.SelectService<FapiAccessLayer.ProductFapiService.UserConfigurableFeatures.Communication_3_2>().SendSideLookNarrowFocusOffCommand();                        
                    }
                    
                    break;
            }
            // Added after any narrow-focus-off command, so it comes second within the single
            // request.
            fapiCommunication.SelectService<FapiAccessLayer.ProductFapiService.BabyBoomer.Communication_3_0>().SendSetBabyBoomerCommand((FapiAccessLayer.ProductFapiConfiguration.BabyBoomer.CommandInput_BabyBoomerModeStep_3_0)mode);
            return fapiCommunication.SerializeFapiCommunicationRequest();
        }

        public override object Deserialize()
        {
            if (_babyBoomerContractVersion.Equals(new Version(1, 0)))
            {
                // Holds true when the error code is 0 or missing and false otherwise. The method
                // returns this bool, not the code itself.
                bool errorCode = (GetFapiSettingsViewer().
                    SelectService<SettingViewer_1_0>()
                    .BabyBoomerEnable.ErrorCode ?? 0) == 0;
                Log.Message($"[BabyBoomer] Baby Boomer enabled Id: {errorCode}");
                return errorCode;
            }

            // Only the SetBabyBoomer result is read on this path. The outcome of the
            // narrow-focus-off command is not checked.
            bool contract30ErrorCode = (GetFapiSettingsViewer()
                .SelectService<SettingViewer_3_0>()
                .SetBabyBoomer.ErrorCode ?? 0) == 0;
            Log.Message($"[BabyBoomer] Baby Boomer Set command code: {contract30ErrorCode}");
            return contract30ErrorCode;
        }
    }
}
