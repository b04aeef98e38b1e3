/*
 * Writes the CR2 class offsets for car, music, challenging and relax in one permanent-setting
 * request on the 5.1 contract, casting each class's values to uint as a raw sequence. It differs
 * from the CR1 command only in the setters called and their order. No version is checked, and no
 * reply reading is defined in this class.
 */
using System.Linq;
using Foundation.Core.BusinessLayer.DataStructures.ClassBasedFrequencyShaping;
using FapiAccessLayer;
using FapiAccessLayer.ProductFapiService.ClassBasedFrequencyShaping;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;

namespace Fapi.Core.Internals.HiCommands.FapiCommandImplementations
{
    internal class SetCbfsCr2OffsetFapiCommand : SetCbfsOffsetBaseFapiCommand
    {
        private readonly ClassBasedFrequencyOffsetDto _classBasedFrequencyOffsetDto;

        public SetCbfsCr2OffsetFapiCommand(ClassBasedFrequencyOffsetDto classBasedFrequencyOffsetDto, IUnknownStepCallback unknownStepCallback)
            : base(unknownStepCallback)
        {
            // Stored as given. A null DTO or a null class member surfaces only when
            // InitFapiRequest dereferences it.
            _classBasedFrequencyOffsetDto = classBasedFrequencyOffsetDto;
        }

        protected override FapiRequest InitFapiRequest()
        {
            // All four setters are chained on one 5.1 service selection, so they go out in a
            // single serialized request.
            return ((FapiCommunication)CreateFapiCommunication()
                .AsPermanentSetting()
                .SelectService<Communication_5_1>()
                .SetRawCbfsCr2OffsetCar(_classBasedFrequencyOffsetDto.Car.Values.Select(x => (uint)x))
                .SetRawCbfsCr2OffsetMusic(_classBasedFrequencyOffsetDto.Music.Values.Select(x => (uint)x))
                .SetRawCbfsCr2OffsetChallenging(_classBasedFrequencyOffsetDto.Challenging.Values.Select(x => (uint)x))
                .SetRawCbfsCr2OffsetRelax(_classBasedFrequencyOffsetDto.Relax.Values.Select(x => (uint)x))).SerializeFapiCommunicationRequest();
        }
    }
}
