/*
 * Sends a permanent UpdateFitPacket command carrying a fit-packet offset through the Datalogging
 * service and returns the device's error code. The constructor reads the Datalogging contract
 * version once and stores it, so InitFapiRequest and Deserialize always branch on the same
 * version. Versions 2.1, 5.0, 5.2 and 9.0 select their own Communication and SettingViewer
 * classes, and any other version uses 9.3.
 */
using System;
using Fapi.Core.Contracts;
using Foundation.Core.BusinessLayer.DataStructures.FapiServiceStructure;
using FapiAccessLayer;
using FapiAccessLayer.ProductFapiService.Datalogging;
using FapiProtocol.Core.Models;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;
using Service = FapiAccessLayer.ProductFapiService.Datalogging.Service;

namespace Fapi.Core.Internals.HiCommands.FapiCommandImplementations
{
    internal class SetCurrentFitPacketOffsetFapiCommand : FapiHiCommandBase
    {
        /// <summary>
        /// Offset passed to SendUpdateFitPacketCommand as given; as a uint it cannot be negative.
        /// </summary>
        private readonly uint _offset;
        /// <summary>
        /// Captured at construction; a version change in FapiRepository after that is not seen by
        /// this instance.
        /// </summary>
        private readonly Version _contractVersion;

        public SetCurrentFitPacketOffsetFapiCommand(uint offset, IUnknownStepCallback unknownStepCallback)
            : base(unknownStepCallback)
        {
            _offset = offset;
            _contractVersion = FapiRepository.GetContractVersion(Service.Id);
        }

        protected override FapiRequest InitFapiRequest()
        {
            // Equality is exact over all Version components, so 5.2.0 would not match new
            // Version(5, 2) and would fall to the 9.3 branch.
            if (_contractVersion.Equals(new Version(2, 1)))
            {
                return CreateFapiCommunication()
                    .AsPermanentSetting()
                    .SelectService<Communication_2_1>()
                    .SendUpdateFitPacketCommand(_offset)
                    .SerializeFapiCommunicationRequest();
            }
            if (_contractVersion.Equals(new Version(5, 0)))
            {
                return CreateFapiCommunication()
                    .AsPermanentSetting()
                    .SelectService<Communication_5_0>()
                    .SendUpdateFitPacketCommand(_offset)
                    .SerializeFapiCommunicationRequest();
            }
            if (_contractVersion.Equals(new Version(5, 2)))
            {
                return CreateFapiCommunication()
                    .AsPermanentSetting()
                    .SelectService<Communication_5_2>()
                    .SendUpdateFitPacketCommand(_offset)
                    .SerializeFapiCommunicationRequest();
            }
            if (_contractVersion.Equals(new Version(9, 0)))
            {
                return CreateFapiCommunication()
                    .AsPermanentSetting()
                    .SelectService<Communication_9_0>()
                    .SendUpdateFitPacketCommand(_offset)
                    .SerializeFapiCommunicationRequest();
            }
            // Fallback for every unlisted version, whether older, newer or between the listed
            // ones, e.g. 5.1 also lands here.
            return CreateFapiCommunication()
                .AsPermanentSetting()
                .SelectService<Communication_9_3>()
                .SendUpdateFitPacketCommand(_offset)
                .SerializeFapiCommunicationRequest();
        }

        /// <summary>
        /// Reads the UpdateFitPacket error code from the viewer class of the version chosen at
        /// construction, so it matches the request InitFapiRequest built; a missing code yields its
        /// type's default.
        /// </summary>
        public override object Deserialize()
        {
            if (_contractVersion.Equals(new Version(2, 1)))
            {
                return GetFapiSettingsViewer()
                    .SelectService<SettingViewer_2_1>()
                    .UpdateFitPacket.ErrorCode.GetValueOrDefault();
            }
            if (_contractVersion.Equals(new Version(5, 0)))
            {
                return GetFapiSettingsViewer()
                    .SelectService<SettingViewer_5_0>()
                    .UpdateFitPacket.ErrorCode.GetValueOrDefault();
            }
            if (_contractVersion.Equals(new Version(5, 2)))
            {
                return GetFapiSettingsViewer()
                    .SelectService<SettingViewer_5_2>()
                    .UpdateFitPacket.ErrorCode.GetValueOrDefault();
            }
            if (_contractVersion.Equals(new Version(9, 0)))
            {
                return GetFapiSettingsViewer()
                    .SelectService<SettingViewer_9_0>()
                    .UpdateFitPacket.ErrorCode.GetValueOrDefault();
            }
            // Same fallback as in InitFapiRequest: any version other than the four listed reads
            // through the 9.3 viewer.
            return GetFapiSettingsViewer()
                .SelectService<SettingViewer_9_3>()
                .UpdateFitPacket.ErrorCode.GetValueOrDefault();
        }
    }
}
