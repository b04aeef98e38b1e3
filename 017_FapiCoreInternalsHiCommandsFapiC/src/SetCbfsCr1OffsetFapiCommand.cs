/*
 * Writes the four CR1 class offsets of class-based frequency shaping in one permanent-setting
 * request on the 5.1 contract. Each class's offset values from the DTO are cast to uint and passed
 * as a raw sequence. No version is checked, and this class defines no reply reading.
 */
using System.Linq;
using Foundation.Core.BusinessLayer.DataStructures.ClassBasedFrequencyShaping;
using FapiAccessLayer;
using FapiAccessLayer.ProductFapiService.ClassBasedFrequencyShaping;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;

namespace Fapi.Core.Internals.HiCommands.FapiCommandImplementations
{
    internal class SetCbfsCr1OffsetFapiCommand : SetCbfsOffsetBaseFapiCommand
    {
        private readonly ClassBasedFrequencyOffsetDto _classBasedFrequencyOffsetDto;

        public SetCbfsCr1OffsetFapiCommand(ClassBasedFrequencyOffsetDto classBasedFrequencyOffsetDto, IUnknownStepCallback unknownStepCallback)
            : base(unknownStepCallback)
        {
            // The DTO is stored as given, and its Relax, Car, Music and Challenging members are
            // read only when the request is built.
            _classBasedFrequencyOffsetDto = classBasedFrequencyOffsetDto;
        }

        protected override FapiRequest InitFapiRequest()
        {
            // The Select projections are lazy, so the DTO values are read when the setters consume
            // them, not when the command is constructed.
            return ((FapiCommunication)CreateFapiCommunication()
                .AsPermanentSetting()

                .SelectService<Communication_5_1>()
                .SetRawCbfsCr1OffsetRelax(_classBasedFrequencyOffsetDto.Relax.Values.Select(x => (uint)x))
                .SetRawCbfsCr1OffsetCar(_classBasedFrequencyOffsetDto.Car.Values.Select(x => (uint)x))
                .SetRawCbfsCr1OffsetMusic(_classBasedFrequencyOffsetDto.Music.Values.Select(x => (uint)x))
                .SetRawCbfsCr1OffsetChallenging(_classBasedFrequencyOffsetDto.Challenging.Values.Select(x => (uint)x))).SerializeFapiCommunicationRequest();
        }
    }
}
