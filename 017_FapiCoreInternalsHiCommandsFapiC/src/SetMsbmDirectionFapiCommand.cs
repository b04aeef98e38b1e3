/*
 * Sets the manual steerable beam direction as a permanent setting through the ManualSteerableBeam
 * 1.0 service and returns the error code from the matching 1.0 viewer; no contract version is
 * checked.
 */
using Fapi.Core.Contracts;
using FapiAccessLayer;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;

namespace Fapi.Core.Internals.HiCommands.FapiCommandImplementations
{
    internal class SetMsbmDirectionFapiCommand : FapiHiCommandBase
    {
        private readonly int _msbmDirection;

        public SetMsbmDirectionFapiCommand(int msbmDirection, IUnknownStepCallback unknownStepCallback)
            : base(unknownStepCallback)
        {
            _msbmDirection = msbmDirection;
        }

        protected override FapiRequest InitFapiRequest()
        {
            // The int direction is widened to double for the command, e.g. 45 is sent as 45.0, so
            // no fractional direction can be requested through this class.
            return CreateFapiCommunication()
                .AsPermanentSetting()
                .SelectService<FapiAccessLayer.ProductFapiService.ManualSteerableBeam.Communication_1_0>()
                .SendMsbmSetDirectionCommand((double)_msbmDirection)
                .SerializeFapiCommunicationRequest();
        }

        public override object Deserialize()
        {
            return GetFapiSettingsViewer()
                .SelectService<FapiAccessLayer.ProductFapiService.ManualSteerableBeam.SettingViewer_1_0>()
                .MsbmSetDirection.ErrorCode.GetValueOrDefault();
        }
    }
}
