/*
 * Reads the position of the latest fit packet from the data logging service and returns it as a
 * uint. The constructor looks up the data logging contract version once. InitFapiRequest and
 * Deserialize then walk the same ladder of exact matches: 2.1, 5.0, 5.2 and 9.0 each pick their
 * own communication and viewer type, and anything else falls through to 9.3. Both ladders must
 * keep the same versions in the same order, or the read would use a different viewer than the
 * request.
 */
using System;
using FapiAccessLayer;
using ProductFapiService = FapiAccessLayer.ProductFapiService;
using FapiAccessLayer.ProductFapiService.Datalogging;
using Foundation.Core.BusinessLayer.DataStructures.FapiServiceStructure;
using Fapi.Core.Contracts;

namespace Fapi.Core.Internals.HiCommands.FapiCommandImplementations
{
    internal class GetLatestFitPacketPositionFapiCommand : FapiHiCommandBase
    {
        /// <summary>
        /// Both methods share this field, and it stays fixed for the life of the command.
        /// </summary>
        private readonly Version _contractVersion;

        public GetLatestFitPacketPositionFapiCommand(IUnknownStepCallback unknownStepCallback)
            : base(unknownStepCallback)
        {
            _contractVersion = FapiRepository.GetContractVersion(ProductFapiService.Datalogging.Service.Id);
        }

        protected override DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts.FapiRequest InitFapiRequest()
        {
            if (_contractVersion.Equals(new Version(2, 1)))
            {
                return CreateFapiCommunication()
                    .AsReadOnlySetting()
                    .SelectService<Communication_2_1>()
                    .GetLatestFitPacket()
                    .SerializeFapiCommunicationRequest();
            }

            if (_contractVersion.Equals(new Version(5, 0)))
            {
                return CreateFapiCommunication()
                    .AsReadOnlySetting()
                    .SelectService<Communication_5_0>()
                    .GetLatestFitPacket()
                    .SerializeFapiCommunicationRequest();
            }

            if (_contractVersion.Equals(new Version(5, 2)))
            {
                return CreateFapiCommunication()
                    .AsReadOnlySetting()
                    .SelectService<Communication_5_2>()
                    .GetLatestFitPacket()
                    .SerializeFapiCommunicationRequest();
            }


            if (_contractVersion.Equals(new Version(9, 0)))
            {
                return CreateFapiCommunication()
                    .AsReadOnlySetting()
                    .SelectService<Communication_9_0>()
                    .GetLatestFitPacket()
                    .SerializeFapiCommunicationRequest();
            }

            // This is the default branch. A version of 9.3 lands here, but so does any version not
            // listed above, such as 6.0 or 9.1, and each is requested through the 9.3 contract.
            return CreateFapiCommunication()
                .AsReadOnlySetting()
                .SelectService<Communication_9_3>()
                .GetLatestFitPacket()
                .SerializeFapiCommunicationRequest();
            
        }

        public override object Deserialize()
        {
            if (_contractVersion.Equals(new Version(2, 1)))
            {
                // Each branch casts the viewer value to uint, so callers get a boxed uint whatever
                // the contract's value type is. Adding a version means adding a branch both here
                // and in InitFapiRequest.
                return (uint)(GetFapiSettingsViewer()
                    .SelectService<SettingViewer_2_1>()
                    .LatestFitPacket.Value);
            }

            if (_contractVersion.Equals(new Version(5, 0)))
            {
                return (uint)(GetFapiSettingsViewer()
                    .SelectService<SettingViewer_5_0>()
                    .LatestFitPacket.Value);
            }

            if (_contractVersion.Equals(new Version(5, 2)))
            {
                return (uint)(GetFapiSettingsViewer()
                    .SelectService<SettingViewer_5_2>()
                    .LatestFitPacket.Value);
            }

            if (_contractVersion.Equals(new Version(9, 0)))
            {
                return (uint)(GetFapiSettingsViewer()
                    .SelectService<SettingViewer_9_0>()
                    .LatestFitPacket.Value);
            }

            // This mirrors the default request branch and reads through the 9.3 viewer.
            return (uint)(GetFapiSettingsViewer()
                .SelectService<SettingViewer_9_3>()
                .LatestFitPacket.Value);
        }
    }
}
