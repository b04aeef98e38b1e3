namespace Fapi.Core.Internals.HiCommands.FapiCommandImplementations
{
    using System.Collections.Generic;
    using System.Linq;

    using global::Fapi.Core.Contracts;

    using Foundation.Core.BusinessLayer.DataStructures.ClassBasedFrequencyShaping;

    using FapiAccessLayer;
    using FapiAccessLayer.ProductFapiService.ClassBasedFrequencyShaping;
    using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;

    /// <summary>Reads whether class-based frequency shaping is on (program 0).</summary>
    internal class GetCbfsEnableFapiCommand : FapiHiCommandBase
    {
        public GetCbfsEnableFapiCommand(IUnknownStepCallback unknownStepCallback) : base(unknownStepCallback)
        {
        }

        protected override FapiRequest InitFapiRequest()
        {
            return CreateFapiCommunication().AsReadOnlySetting().SelectService<Communication_5_1>()
                .GetCbfsEnable(0).SerializeFapiCommunicationRequest();
        }

        public override object Deserialize()
        {
            return GetFapiSettingsViewer().SelectService<SettingViewer_5_1>().CbfsEnable.GetValueInProgram(0).ToBool();
        }
    }

    /// <summary>Which offset table of the four sound classes is read.</summary>
    internal enum CbfsOffsetTable
    {
        Gain,
        Cr1,
        Cr2
    }

    /// <summary>
    /// Reads one offset table (gain, CR1 or CR2) of the classes Relax, Car, Music and Challenging
    /// into a ClassBasedFrequencyOffsetDto, element n going to Band(n+1).
    /// </summary>
    internal class GetCbfsOffsetFapiCommand : FapiHiCommandBase
    {
        private readonly CbfsOffsetTable _table;

        public GetCbfsOffsetFapiCommand(CbfsOffsetTable table, IUnknownStepCallback unknownStepCallback) : base(unknownStepCallback)
        {
            _table = table;
        }

        protected override FapiRequest InitFapiRequest()
        {
            var communication = CreateFapiCommunication().AsReadOnlySetting().SelectService<Communication_5_1>();
            switch (_table)
            {
                case CbfsOffsetTable.Gain:
                    communication.GetCbfsGainOffsetRelax().GetCbfsGainOffsetCar().GetCbfsGainOffsetMusic().GetCbfsGainOffsetChallenging();
                    break;
                case CbfsOffsetTable.Cr1:
                    communication.GetRawCbfsCr1OffsetRelax().GetRawCbfsCr1OffsetCar().GetRawCbfsCr1OffsetMusic().GetRawCbfsCr1OffsetChallenging();
                    break;
                default:
                    communication.GetRawCbfsCr2OffsetRelax().GetRawCbfsCr2OffsetCar().GetRawCbfsCr2OffsetMusic().GetRawCbfsCr2OffsetChallenging();
                    break;
            }

            return communication.SerializeFapiCommunicationRequest();
        }

        public override object Deserialize()
        {
            var viewer = GetFapiSettingsViewer().SelectService<SettingViewer_5_1>();
            switch (_table)
            {
                case CbfsOffsetTable.Gain:
                    return ToDto(viewer.CbfsGainOffsetRelax, viewer.CbfsGainOffsetCar, viewer.CbfsGainOffsetMusic, viewer.CbfsGainOffsetChallenging);
                case CbfsOffsetTable.Cr1:
                    return ToDto(viewer.RawCbfsCr1OffsetRelax, viewer.RawCbfsCr1OffsetCar, viewer.RawCbfsCr1OffsetMusic, viewer.RawCbfsCr1OffsetChallenging);
                default:
                    return ToDto(viewer.RawCbfsCr2OffsetRelax, viewer.RawCbfsCr2OffsetCar, viewer.RawCbfsCr2OffsetMusic, viewer.RawCbfsCr2OffsetChallenging);
            }
        }

        private static ClassBasedFrequencyOffsetDto ToDto(ReadOnlyNumberVectorParameterAccessor relax, ReadOnlyNumberVectorParameterAccessor car,
            ReadOnlyNumberVectorParameterAccessor music, ReadOnlyNumberVectorParameterAccessor challenging)
        {
            return new ClassBasedFrequencyOffsetDto
            {
                Relax = ToBands(relax),
                Car = ToBands(car),
                Music = ToBands(music),
                Challenging = ToBands(challenging)
            };
        }

        private static IDictionary<ClassBasedFrequencyBands, int> ToBands(ReadOnlyNumberVectorParameterAccessor accessor)
        {
            return accessor.GetElements()
                .Select((value, index) => new { Band = (ClassBasedFrequencyBands)(index + 1), Value = (int)value })
                .ToDictionary(x => x.Band, x => x.Value);
        }
    }
}
