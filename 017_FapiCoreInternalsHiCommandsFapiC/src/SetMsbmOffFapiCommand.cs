/*
 * Switches the manual steerable beam off with a parameterless permanent MsbmOff command through
 * the ManualSteerableBeam 1.0 service, with no contract version check.
 */
using Fapi.Core.Contracts;
using FapiAccessLayer;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;

namespace Fapi.Core.Internals.HiCommands.FapiCommandImplementations
{
    internal class SetMsbmOffFapiCommand : FapiHiCommandBase
    {
        public SetMsbmOffFapiCommand(IUnknownStepCallback unknownStepCallback)
            : base(unknownStepCallback)
        {
        }

        protected override FapiRequest InitFapiRequest()
        {
            return CreateFapiCommunication()
                .AsPermanentSetting()
                .SelectService<FapiAccessLayer.ProductFapiService.ManualSteerableBeam.Communication_1_0>()
                .SendMsbmOffCommand()
                .SerializeFapiCommunicationRequest();
        }

        /// <summary>
        /// Returns MsbmOff's error code from the 1.0 viewer, boxed, or the default of its type when
        /// the response carries none.
        /// </summary>
        public override object Deserialize()
        {
            return GetFapiSettingsViewer()
                .SelectService<FapiAccessLayer.ProductFapiService.ManualSteerableBeam.SettingViewer_1_0>()
                .MsbmOff.ErrorCode.GetValueOrDefault();
        }
    }
}
