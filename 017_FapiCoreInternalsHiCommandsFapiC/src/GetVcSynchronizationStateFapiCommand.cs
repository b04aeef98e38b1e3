/*
 * Reads the VC binaural synchronization setting as a bool. It always goes through the contract 5.1
 * communication and viewer types and does no version lookup, so the device's actual contract
 * version has no effect here.
 */
namespace Fapi.Core.Internals.HiCommands.FapiCommandImplementations
{
    using global::Fapi.Core.Contracts;
    using FapiAccessLayer;
    using FapiAccessLayer.ProductFapiService.Wireless;
    using FapiAccessLayer.ProductFapiConfiguration.Wireless;
    using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;

    internal class GetVcSynchronizationStateFapiCommand : FapiHiCommandBase
    {
        public GetVcSynchronizationStateFapiCommand(IUnknownStepCallback unknownStepCallback) : base(unknownStepCallback)
        {
        }

        protected override FapiRequest InitFapiRequest()
        {
            return CreateFapiCommunication().AsReadOnlySetting().SelectService<Communication_5_1>()
                .GetVcBinauralSynchronization().SerializeFapiCommunicationRequest();
        }

        public override object Deserialize()
        {
            // The value is read from the same 5.1 service that built the request and converted
            // with ToBool.
            return GetFapiSettingsViewer().SelectService<SettingViewer_5_1>().VcBinauralSynchronization.Value.ToBool();
        }
    }
}
