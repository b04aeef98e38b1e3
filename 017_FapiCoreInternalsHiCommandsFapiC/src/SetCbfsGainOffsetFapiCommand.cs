/*
 * Writes the gain offsets for the four CBFS classes in one permanent-setting request on the 5.1
 * contract. Unlike the CR1 and CR2 commands, each value is cast into its class's own gain-offset
 * step type instead of to uint, so the values are interpreted through those step types.
 */
using System.Linq;
using Foundation.Core.BusinessLayer.DataStructures.ClassBasedFrequencyShaping;
using FapiAccessLayer;
using FapiAccessLayer.ProductFapiService.ClassBasedFrequencyShaping;
using FapiAccessLayer.ProductFapiConfiguration.ClassBasedFrequencyShaping;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;

namespace Fapi.Core.Internals.HiCommands.FapiCommandImplementations
{
    internal class SetCbfsGainOffsetFapiCommand : SetCbfsOffsetBaseFapiCommand
    {
        private readonly ClassBasedFrequencyOffsetDto _classBasedFrequencyOffsetDto;

        public SetCbfsGainOffsetFapiCommand(ClassBasedFrequencyOffsetDto classBasedFrequencyOffsetDto, IUnknownStepCallback unknownStepCallback)
            : base(unknownStepCallback)
        {
            // Stored as given, and its class members are read only when InitFapiRequest runs.
            _classBasedFrequencyOffsetDto = classBasedFrequencyOffsetDto;
        }

        protected override FapiRequest InitFapiRequest()
        {
            // Each class gets its own step type, such as CbfsGainOffsetCarStep_5_1 for Car,
            // through an explicit cast of the DTO values. The four setters share one service
            // selection and one serialized request.
            return ((FapiCommunication)CreateFapiCommunication()
                .AsPermanentSetting()
                .SelectService<Communication_5_1>()
                .SetCbfsGainOffsetCar(_classBasedFrequencyOffsetDto.Car.Values.Select(x => (CbfsGainOffsetCarStep_5_1)x))
                .SetCbfsGainOffsetMusic(_classBasedFrequencyOffsetDto.Music.Values.Select(x => (CbfsGainOffsetMusicStep_5_1)x))
                .SetCbfsGainOffsetRelax(_classBasedFrequencyOffsetDto.Relax.Values.Select(x => (CbfsGainOffsetRelaxStep_5_1)x))
                .SetCbfsGainOffsetChallenging(_classBasedFrequencyOffsetDto.Challenging.Values.Select(x => (CbfsGainOffsetChallengingStep_5_1)x))).SerializeFapiCommunicationRequest();
        }
    }
}
