using System.Collections.Generic;
using System.Linq;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;
using Fapi.Core.Contracts;
using Foundation.Core.BusinessLayer.DataStructures.FapiServiceStructure;
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.HiCommands;
using Foundation.Core.BusinessLayer.HiCommands.Builder;

namespace Fapi.Core.Migration.MigrationCommands
{
    /// <summary>Reads every migratable FAPI input of a hearing aid (result: IList&lt;FapiMigrationDto&gt;).</summary>
    public class GetAllFapiInputsHiCommand : HiCommandBase
    {
        public GetAllFapiInputsHiCommand(IBasicHearingAid hearingAid, byte amountOfProgramsToBeRead) : base(hearingAid, null)
        {
            AmountOfProgramsToBeRead = amountOfProgramsToBeRead;
        }

        public byte AmountOfProgramsToBeRead { get; }
    }

    /// <summary>Writes FAPI inputs read from another hearing aid.</summary>
    public class SetAllFapiInputsHiCommand : HiCommandBase
    {
        public SetAllFapiInputsHiCommand(IBasicHearingAid hearingAid, IList<FapiMigrationDto> fapiMigrationDtos) : base(hearingAid, null)
        {
            FapiMigrationDtos = fapiMigrationDtos;
        }

        public IList<FapiMigrationDto> FapiMigrationDtos { get; }
    }

    public class GetAllFapiInputsHiCommandBuilder : HiCommandBuilderBase<GetAllFapiInputsHiCommandBuilder>
    {
        private byte _amountOfProgramsToBeRead;

        public GetAllFapiInputsHiCommandBuilder WithAmountOfProgramsToBeRead(byte amountOfProgramsToBeRead)
        {
            _amountOfProgramsToBeRead = amountOfProgramsToBeRead;
            return this;
        }

        public GetAllFapiInputsHiCommand Build() => new GetAllFapiInputsHiCommand(HearingAid, _amountOfProgramsToBeRead);
    }

    public class SetAllFapiInputsHiCommandBuilder : HiCommandBuilderBase<SetAllFapiInputsHiCommandBuilder>
    {
        private IList<FapiMigrationDto> _fapiMigrationDtos = new List<FapiMigrationDto>();

        public SetAllFapiInputsHiCommandBuilder WithFapiMigrationDtos(IList<FapiMigrationDto> fapiMigrationDtos)
        {
            _fapiMigrationDtos = fapiMigrationDtos;
            return this;
        }

        public SetAllFapiInputsHiCommand Build() => new SetAllFapiInputsHiCommand(HearingAid, _fapiMigrationDtos);
    }

    /// <summary>Reads or writes FAPI inputs by service and name (as ParStore lists them).</summary>
    internal class MigrationCommunication : FapiCommunication
    {
        public void ReadInput(FapiMigrationDto dto, int? program) =>
            Read(new FapiParameterID((int)dto.Service.ServiceId, dto.Entity.Name, FapiParameterType.ClientInput), program);

        public void WriteInput(FapiMigrationDto dto, int? program, IEnumerable<double> values) =>
            Write(new FapiParameterID((int)dto.Service.ServiceId, dto.Entity.Name, FapiParameterType.ClientInput), program, values.ToArray());
    }

    internal class GetAllFapiInputsFapiCommand : FapiHiCommandBase
    {
        private readonly IList<FapiMigrationDto> _inputs;
        private readonly byte _programs;

        public GetAllFapiInputsFapiCommand(IList<FapiMigrationDto> inputs, byte programs) : base(null)
        {
            _inputs = inputs;
            _programs = programs;
        }

        protected override FapiRequest InitFapiRequest()
        {
            var communication = CreateFapiCommunication().AsReadOnlySetting().SelectService<MigrationCommunication>();
            foreach (var input in _inputs)
            {
                // A program-dependent input is read once per program, in program order.
                foreach (var program in Programs(input))
                {
                    communication.ReadInput(input, program);
                }
            }

            return communication.SerializeFapiCommunicationRequest();
        }

        public override object Deserialize()
        {
            IList<FapiMigrationDto> result = new List<FapiMigrationDto>();
            foreach (var input in _inputs)
            {
                var id = new FapiParameterID((int)input.Service.ServiceId, input.Entity.Name, FapiParameterType.ClientInput);
                var values = Programs(input)
                    .SelectMany(p => new FapiRequestParameterAccessor(FapiRequest, id).GetValues(p))
                    .Select(v => (long)v)
                    .ToList();
                result.Add(new FapiMigrationDto { Service = input.Service, Entity = input.Entity, Values = values });
            }

            return result;
        }

        private IEnumerable<int?> Programs(FapiMigrationDto input) =>
            input.Entity.IsProgramDependent ? Enumerable.Range(0, _programs).Select(p => (int?)p) : new int?[] { null };
    }

    internal class SetAllFapiInputsFapiCommand : FapiHiCommandBase
    {
        private readonly IList<FapiMigrationDto> _inputs;

        public SetAllFapiInputsFapiCommand(IList<FapiMigrationDto> inputs) : base(null)
        {
            _inputs = inputs ?? new List<FapiMigrationDto>();
        }

        protected override FapiRequest InitFapiRequest()
        {
            var communication = CreateFapiCommunication().AsPermanentSetting().SelectService<MigrationCommunication>();
            foreach (var input in _inputs)
            {
                if (!input.Entity.IsProgramDependent)
                {
                    communication.WriteInput(input, null, input.Values.Select(v => (double)v));
                    continue;
                }

                // Program-dependent values were read program after program, one vector each.
                var perProgram = System.Math.Max(1, input.Entity.VectorCount);
                for (var program = 0; program * perProgram < input.Values.Count; program++)
                {
                    communication.WriteInput(input, program, input.Values.Skip(program * perProgram).Take(perProgram).Select(v => (double)v));
                }
            }

            return communication.SerializeFapiCommunicationRequest();
        }

        public override object Deserialize() => _inputs.Count;
    }
}
