/*
 * Reads the gain limit offset steps from the channel gain service as a read-only setting and
 * stores their IDs in a GainValueCollection supplied by the caller. The constructor looks up the
 * channel gain contract version once. InitFapiRequest uses that version to build the request
 * against contract 3.1 or 3.3, and Deserialize uses the same version to pick the matching settings
 * viewer. Both methods have to branch the same way, or the viewer read would not match the service
 * that was requested.
 */
using System;
using System.Collections.Generic;
using FapiAccessLayer;
using ProductFapiService = FapiAccessLayer.ProductFapiService;
using FapiAccessLayer.ProductFapiService.ChannelGain;
using Foundation.Core.BusinessLayer.DataStructures.ChannelGain;
using Foundation.Core.BusinessLayer.DataStructures.FapiServiceStructure;
using Fapi.Core.Contracts;

namespace Fapi.Core.Internals.HiCommands.FapiCommandImplementations
{
    internal class GetGainLimitOffsetsFapiCommand : FapiHiCommandBase
    {
        /// <summary>
        /// The caller owns this collection. Deserialize replaces its GainValues and returns this
        /// same instance, so the caller sees the result through its own reference.
        /// </summary>
        private readonly GainValueCollection _gainValueCollection;
        private readonly Version _channelGainContractVersion;

        public GetGainLimitOffsetsFapiCommand(
            GainValueCollection gainValueCollection,
            IUnknownStepCallback unknownStepCallback
        ) : base(unknownStepCallback)
        {
            _gainValueCollection = gainValueCollection;
            // The version is read once here so the request and the later read agree.
            // Version.Equals compares all four components, so only a value equal to 3.1 with unset
            // build and revision takes the 3.1 branch. Any other value, such as 3.3, uses the 3.3
            // contract.
            _channelGainContractVersion =
                FapiRepository.GetContractVersion(ProductFapiService.ChannelGain.Service.Id);
        }

        protected override DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts.FapiRequest InitFapiRequest()
        {
            if (_channelGainContractVersion.Equals(new Version(3, 1)))
            {
                // The argument 0 here matches the 0 passed to GetElements in Deserialize, and the
                // two must stay equal.
                return CreateFapiCommunication()
                    .AsReadOnlySetting()
                    .SelectService<Communication_3_1>()
                    .GetGainLimitOffsets(0)
                    .SerializeFapiCommunicationRequest();
            }

            return CreateFapiCommunication()
                .AsReadOnlySetting()
                .SelectService<Communication_3_3>()
                .GetGainLimitOffsets(0)
                .SerializeFapiCommunicationRequest();
        }

        public override object Deserialize()
        {
            if(_channelGainContractVersion.Equals(new Version(3, 1)))
            {
                var gainLimitOffsetsSteps = GetFapiSettingsViewer()
                    .SelectService<SettingViewer_3_1>()
                    .GainLimitOffsets
                    .GetElements(0);

                // One GainValue is built from the ID of each returned step, in the order the
                // viewer yields them. No steps gives an empty list rather than null, and duplicate
                // IDs are kept.
                IList<GainValue> list = new List<GainValue>();
                foreach (var gainLimitOffsetsStep in gainLimitOffsetsSteps)
                {
                    list.Add(GainValue.Create(gainLimitOffsetsStep.ID));
                }

                // This overwrites any earlier list instead of appending to it, so running the
                // command again leaves only the latest read.
                _gainValueCollection.GainValues = list;

                return _gainValueCollection;
            }
            else
            {
                var gainLimitOffsetsSteps = GetFapiSettingsViewer()
                    .SelectService<SettingViewer_3_3>()
                    .GainLimitOffsets
                    .GetElements(0);

                IList<GainValue> list = new List<GainValue>();
                foreach (var gainLimitOffsetsStep in gainLimitOffsetsSteps)
                {
                    list.Add(GainValue.Create(gainLimitOffsetsStep.ID));
                }

                _gainValueCollection.GainValues = list;

                return _gainValueCollection;
            }
        }
    }
}
