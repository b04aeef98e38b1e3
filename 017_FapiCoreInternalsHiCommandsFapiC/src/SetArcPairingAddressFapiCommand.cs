/*
 * Sends the device a command to set the ARC pairing address and records the device's error code.
 * Both methods look the contract version up again and compare only Major and Minor, so build and
 * revision are ignored and a version such as 2.1.5 takes the 2.1 branch. Versions other than 2.1
 * and 2.2 use the 2.3 types.
 */
namespace Fapi.Core.Internals.HiCommands.FapiCommandImplementations
{
    using global::Fapi.Core.Contracts;
    using FapiProtocol.Core.Models;
    using FapiAccessLayer;
    using FapiAccessLayer.ProductFapiService.RcuConfiguration;
    using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;
    using Foundation.Core.BusinessLayer.DataStructures.FapiServiceStructure;

    internal class SetArcPairingAddressFapiCommand : FapiHiCommandBase
    {
        /// <summary>
        /// The byte address from the constructor is widened to uint, the type this command is
        /// stored and sent as.
        /// </summary>
        private readonly uint _address;

        public SetArcPairingAddressFapiCommand(byte address, IUnknownStepCallback unknownStepCallback) : base(unknownStepCallback)
        {
            _address = address;
        }

        protected override FapiRequest InitFapiRequest()
        {
            var version = FapiRepository.GetContractVersion(Service.Id);

            if (version.Major == 2 && version.Minor == 1)
            {
                return CreateFapiCommunication().AsPermanentSetting().SelectService<Communication_2_1>()
                    .SendSetArcPairingAddressCommand(_address).SerializeFapiCommunicationRequest();
            }

            if (version.Major == 2 && version.Minor == 2)
            {
                return CreateFapiCommunication().AsPermanentSetting().SelectService<Communication_2_2>()
                    .SendSetArcPairingAddressCommand(_address).SerializeFapiCommunicationRequest();
            }

            return CreateFapiCommunication().AsPermanentSetting().SelectService<Communication_2_3>()
                .SendSetArcPairingAddressCommand(_address).SerializeFapiCommunicationRequest();
        }

        public override object Deserialize()
        {
            var version = FapiRepository.GetContractVersion(Service.Id);

            if (version.Major == 2 && version.Minor == 1)
            {
                // The outcome is stored in the inherited ErrorCode property. A null code becomes 0
                // through GetValueOrDefault before the casts to byte and FapiErrorCode.
                ErrorCode = (FapiErrorCode) (byte) GetFapiSettingsViewer().SelectService<SettingViewer_2_1>()
                    .SetArcPairingAddress.ErrorCode.GetValueOrDefault();

                // The return value is the address this command was given, not one read back from
                // the device.
                return _address;
            }
            if (version.Major == 2 && version.Minor == 2)
            {
                ErrorCode = (FapiErrorCode) (byte) GetFapiSettingsViewer().SelectService<SettingViewer_2_2>()
                    .SetArcPairingAddress.ErrorCode.GetValueOrDefault();

                return _address;
            }

            ErrorCode = (FapiErrorCode) (byte) GetFapiSettingsViewer().SelectService<SettingViewer_2_3>()
                .SetArcPairingAddress.ErrorCode.GetValueOrDefault();

            return _address;
        }
    }
}
