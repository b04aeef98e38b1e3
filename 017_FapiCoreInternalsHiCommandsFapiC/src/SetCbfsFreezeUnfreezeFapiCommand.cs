/*
 * Sends the command that freezes or unfreezes one CBFS class, as a permanent setting on the 5.1
 * contract, and returns that command's error code. The constructor translates the class enum into
 * the step number the command expects. InitFapiRequest then casts that number into the command's
 * class-selection step.
 */
using System;
using Foundation.Core.BusinessLayer;
using Foundation.Core.BusinessLayer.Logger;
using FapiAccessLayer;
using FapiAccessLayer.ProductFapiService.ClassBasedFrequencyShaping;
using FapiAccessLayer.ProductFapiConfiguration.ClassBasedFrequencyShaping;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;

namespace Fapi.Core.Internals.HiCommands.FapiCommandImplementations
{
    /// <summary>
    /// Implements the CBFS Freeze/Unfreeze implementation.
    /// </summary>
    internal class SetCbfsFreezeUnfreezeFapiCommand : Contracts.FapiHiCommandBase
    {
        /// <summary>
        /// Holds the step number set by ResolveCbfsClass: Relax 0, Car 1, Music 2, Challenging 4,
        /// NoiseShield 5.
        /// </summary>
        private readonly int _classToToggle;

        public SetCbfsFreezeUnfreezeFapiCommand(CbfsClass cbfsClass, IUnknownStepCallback unknownStepCallback)
            : base(unknownStepCallback)
        {
            _classToToggle = ResolveCbfsClass(cbfsClass);
        }

        /// <summary>
        /// Any other enum value throws ArgumentOutOfRangeException from the constructor. The
        /// initial 0 is never returned for an unmatched value because the default case throws.
        /// </summary>
        private int ResolveCbfsClass(CbfsClass cbfsClass)
        {
            int cbfsClassInt = 0;
            switch (cbfsClass)
            {
                case CbfsClass.Relax:
                    cbfsClassInt = 0;
                    break;
                case CbfsClass.Car:
                    cbfsClassInt = 1;
                    break;
                case CbfsClass.Music:
                    cbfsClassInt = 2;
                    break;
                // The mapping jumps from 2 to 4, and no case produces 3.
                case CbfsClass.Challenging:
                    cbfsClassInt = 4;
                    break;
                case CbfsClass.NoiseShield:
                    cbfsClassInt = 5;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(cbfsClass), cbfsClass, null);
            }
            return cbfsClassInt;
        }

        protected override FapiRequest InitFapiRequest()
        {
            return ((FapiCommunication)CreateFapiCommunication()
                .AsPermanentSetting()
                .SelectService<Communication_5_1>()
                .SendCbfsClassFreezeUnfreezeCommand((CommandInput_CbfsClassSelectionStep_5_1)_classToToggle)).SerializeFapiCommunicationRequest();
        }

        public override object Deserialize()
        {
            // GetValueOrDefault turns a missing error code into 0, so a boxed int is always
            // returned.
            return GetFapiSettingsViewer()
                .SelectService<SettingViewer_5_1>()
                .CbfsClassFreezeUnfreeze.ErrorCode.GetValueOrDefault();
        }
    }
}
