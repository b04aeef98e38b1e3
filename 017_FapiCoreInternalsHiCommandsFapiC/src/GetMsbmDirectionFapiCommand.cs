/*
 * Reads the current direction of the manual steerable beam from the steerable beam service at
 * contract 1.0, with no version check. It sends a read-only request for MsbmCurrentDirection, then
 * returns the viewer value as an int.
 */
using Fapi.Core.Contracts;
using FapiAccessLayer;
using FapiAccessLayer.ProductFapiService.ManualSteerableBeam;

namespace Fapi.Core.Internals.HiCommands.FapiCommandImplementations
{
    internal class GetMsbmDirectionFapiCommand : FapiHiCommandBase
    {
        public GetMsbmDirectionFapiCommand(
            IUnknownStepCallback unknownStepCallback
        )
            : base(unknownStepCallback)
        {
        }

        protected override DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts.FapiRequest InitFapiRequest()
        {
            return CreateFapiCommunication()
                .AsReadOnlySetting()
                .SelectService<Communication_1_0>()
                .GetMsbmCurrentDirection()
                .SerializeFapiCommunicationRequest();
        }

        public override object Deserialize()
        {
            // The value is cast to int and boxed, so callers receive an int rather than the
            // service's value type.
            return (int) GetFapiSettingsViewer()
                .SelectService<SettingViewer_1_0>()
                .MsbmCurrentDirection.Value;
        }
    }
}
