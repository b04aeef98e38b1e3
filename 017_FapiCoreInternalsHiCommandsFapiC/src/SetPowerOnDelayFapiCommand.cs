/*
 * Writes the power-on delay as a permanent setting through the user-control 3.1, 4.0 or 5.0
 * service types and reads the written value back. The constructor first maps the requested delay
 * into an enable flag and a step. It then fetches the contract version once and keeps it, so
 * InitFapiRequest and Deserialize branch on the same version. When the delay is on, the request
 * sets both the enable step and the delay step. When it is off, only the enable step is sent, and
 * Deserialize reads back the setting that was written.
 */
using System;
using Fapi.Core.Contracts;
using FapiAccessLayer;
using FapiAccessLayer.ProductFapiService.UserControl;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;
using Foundation.Core.BusinessLayer;
using Foundation.Core.BusinessLayer.DataStructures.FapiServiceStructure;
using Version = System.Version;

namespace Fapi.Core.Internals.HiCommands.FapiCommandImplementations
{
    internal class SetPowerOnDelayFapiCommand : FapiHiCommandBase
    {
        /// <summary>
        /// Delay step sent when the delay is enabled. It stays at its default of 0 for Off, where
        /// it is never sent.
        /// </summary>
        private int _valueToSet;
        /// <summary>
        /// False only for PowerOnDelay.Off. It decides both whether a delay step is written and
        /// which setting Deserialize reads back.
        /// </summary>
        private bool _enableDelay;
        /// <summary>
        /// Fetched in the constructor, after the base constructor has run, and reused by both
        /// InitFapiRequest and Deserialize instead of being looked up again.
        /// </summary>
        private readonly Version _userControlContractVersion;

        public SetPowerOnDelayFapiCommand(PowerOnDelay powerOnDelay, IUnknownStepCallback unknownStepCallback) : base(
            unknownStepCallback)
        {
            ResolvePowerOnDelay(powerOnDelay);
            _userControlContractVersion = FapiRepository.GetContractVersion(Service.Id);
        }

        /// <summary>
        /// Sets _enableDelay to true first and lets only Off clear it. Short, Medium and Long
        /// therefore each give an enabled delay with steps 0, 1 and 2.
        /// </summary>
        private void ResolvePowerOnDelay(PowerOnDelay powerOnDelay)
        {
            _enableDelay = true;

            switch (powerOnDelay)
            {
                case PowerOnDelay.Short:
                    _valueToSet = 0;
                    break;
                case PowerOnDelay.Medium:
                    _valueToSet = 1;
                    break;
                case PowerOnDelay.Long:
                    _valueToSet = 2;
                    break;
                case PowerOnDelay.Off:
                    _enableDelay = false;
                    break;
                default:
                    // Any other value, such as an undefined integer cast to PowerOnDelay, throws
                    // here while the command is being constructed.
                    throw new ArgumentOutOfRangeException(nameof(powerOnDelay), powerOnDelay, null);
            }
        }

        protected override FapiRequest InitFapiRequest()
        {
            // System.Version.Equals also compares build and revision, so only a version with
            // exactly the parts 3.1 matches. Any version other than 3.1 or 4.0 ends in the 5.0
            // branch.
            if (_userControlContractVersion.Equals(new Version(3, 1)))
            {
                FapiAccessLayer.ProductFapiService.UserControl.Communication_3_1 setPowerOnDelay =
                    CreateFapiCommunication()
                        .AsPermanentSetting()
                        .SelectService<FapiAccessLayer.ProductFapiService.UserControl.Communication_3_1>();

                if (_enableDelay)
                {
                    // Enabling pairs the PlayStartupMelody enable step with the delay step,
                    // chained on the same communication object. For example, Long sends
                    // PlayStartupMelody plus delay step 2.
                    setPowerOnDelay.SetPowerOnDelayEnable(
                            FapiAccessLayer.ProductFapiConfiguration.UserControl.PowerOnDelayEnableStep_3_1
                                .PlayStartupMelody)
                        .SetPowerOnDelay((FapiAccessLayer.ProductFapiConfiguration.UserControl.PowerOnDelayStep_3_1)_valueToSet);
                }
                else
                {
                    // Off sends only the NoStartupMelody enable step, and no delay step is
                    // written.
                    setPowerOnDelay.SetPowerOnDelayEnable(
                        FapiAccessLayer.ProductFapiConfiguration.UserControl.PowerOnDelayEnableStep_3_1
                            .NoStartupMelody);
                }

                return setPowerOnDelay.SerializeFapiCommunicationRequest();
            }
            else if (_userControlContractVersion.Equals(new Version(4, 0)))
            {
                FapiAccessLayer.ProductFapiService.UserControl.Communication_4_0 setPowerOnDelay =
                    CreateFapiCommunication()
                        .AsPermanentSetting()
                        .SelectService<FapiAccessLayer.ProductFapiService.UserControl.Communication_4_0>();

                if (_enableDelay)
                {
                    setPowerOnDelay.SetPowerOnDelayEnable(
                            FapiAccessLayer.ProductFapiConfiguration.UserControl.PowerOnDelayEnableStep_4_0
                                .PlayStartupMelody)
                        .SetPowerOnDelay((FapiAccessLayer.ProductFapiConfiguration.UserControl.PowerOnDelayStep_4_0)_valueToSet);
                }
                else
                {
                    setPowerOnDelay.SetPowerOnDelayEnable(
                        FapiAccessLayer.ProductFapiConfiguration.UserControl.PowerOnDelayEnableStep_4_0
                            .NoStartupMelody);
                }

                return setPowerOnDelay.SerializeFapiCommunicationRequest();
            }
            else
            {
                // Fallback for every version other than 3.1 and 4.0, whether older or newer.
                FapiAccessLayer.ProductFapiService.UserControl.Communication_5_0 setPowerOnDelayEnable =
                    CreateFapiCommunication()
                        .AsPermanentSetting()
                        .SelectService<FapiAccessLayer.ProductFapiService.UserControl.Communication_5_0>();

                if (_enableDelay)
                {
                    setPowerOnDelayEnable.SetPowerOnDelayEnable(
                            FapiAccessLayer.ProductFapiConfiguration.UserControl.PowerOnDelayEnableStep_5_0.PlayStartupMelody)
                        .SetPowerOnDelay((FapiAccessLayer.ProductFapiConfiguration.UserControl.PowerOnDelayStep_5_0)_valueToSet);
                }
                else
                {
                    setPowerOnDelayEnable.SetPowerOnDelayEnable(
                        FapiAccessLayer.ProductFapiConfiguration.UserControl.PowerOnDelayEnableStep_5_0.NoStartupMelody);
                }

                return setPowerOnDelayEnable.SerializeFapiCommunicationRequest();
            }
        }

        public override object Deserialize()
        {
            if (_userControlContractVersion.Equals(new Version(3, 1)))
            {
                FapiAccessLayer.ProductFapiService.UserControl.SettingViewer_3_1 setPowerOnDelay =
                    GetFapiSettingsViewer()
                        .SelectService<FapiAccessLayer.ProductFapiService.UserControl.SettingViewer_3_1>();

                // Reads back the delay step when the delay is enabled and the enable step when it
                // is off, matching the setting the request wrote.
                return _enableDelay ? setPowerOnDelay.PowerOnDelay.Value.ID : setPowerOnDelay.PowerOnDelayEnable.Value.ID;
            }
            else if (_userControlContractVersion.Equals(new Version(4, 0)))
            {
                FapiAccessLayer.ProductFapiService.UserControl.SettingViewer_4_0 setPowerOnDelay =
                    GetFapiSettingsViewer()
                        .SelectService<FapiAccessLayer.ProductFapiService.UserControl.SettingViewer_4_0>();

                // Same selection as the 3.1 branch, with each ID cast to int before it is returned
                // as object.
                return _enableDelay ?
                               (int)setPowerOnDelay.PowerOnDelay.Value.ID :
                               (int)setPowerOnDelay.PowerOnDelayEnable.Value.ID;
            }
            else
            {
                FapiAccessLayer.ProductFapiService.UserControl.SettingViewer_5_0 setPowerOnDelayEnable =
                    GetFapiSettingsViewer()
                        .SelectService<FapiAccessLayer.ProductFapiService.UserControl.SettingViewer_5_0>();

                // Fallback readback for every version other than 3.1 and 4.0, paired with the 5.0
                // request branch.
                return _enableDelay ?
                               (int)setPowerOnDelayEnable.PowerOnDelay.Value.ID :
                               (int)setPowerOnDelayEnable.PowerOnDelayEnable.Value.ID;
            }
        }
    }
}
