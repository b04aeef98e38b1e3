// Generated FAPI access layer (service descriptions, request builders, setting viewers) for the
// services the app uses. Each member names its service parameter; the framework carries it.
using System.Collections.Generic;
using System.Linq;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;
using FapiAccessLayer.ProductFapiConfiguration.ProgramHandling;

namespace FapiAccessLayer.ProductFapiService.ProgramHandling
{
    public static class Service
    {
        public const int Id = 14;

        public const string Name = "ProgramHandling";
    }

    [ImplementsService(Name = "ProgramHandling", ID = Service.Id, Version = "2.2", IsReleased = true)]
    public class Communication_2_2 : FapiCommunication
    {
        public Communication_2_2 GetCurrentHearingProgram()
        {
            Read(new FapiParameterID(Service.Id, "CurrentHearingProgram", FapiParameterType.ClientOutput));
            return this;
        }

        public Communication_2_2 GetNumberOfActivePrograms()
        {
            Read(new FapiParameterID(Service.Id, "NumberOfActivePrograms", FapiParameterType.ClientOutput));
            return this;
        }

        public Communication_2_2 GetListeningSituation(int programId)
        {
            Read(new FapiParameterID(Service.Id, "ListeningSituation", FapiParameterType.ClientOutput), programId);
            return this;
        }

        public Communication_2_2 GetRfProgramNameHp1()
        {
            Read(new FapiParameterID(Service.Id, "RfProgramNameHp1", FapiParameterType.ClientInput));
            return this;
        }

        public Communication_2_2 SetRfProgramNameHp1(IEnumerable<double> values)
        {
            Write(new FapiParameterID(Service.Id, "RfProgramNameHp1", FapiParameterType.ClientInput), null, values.ToArray());
            return this;
        }

        public Communication_2_2 GetRfProgramNameHp2()
        {
            Read(new FapiParameterID(Service.Id, "RfProgramNameHp2", FapiParameterType.ClientInput));
            return this;
        }

        public Communication_2_2 SetRfProgramNameHp2(IEnumerable<double> values)
        {
            Write(new FapiParameterID(Service.Id, "RfProgramNameHp2", FapiParameterType.ClientInput), null, values.ToArray());
            return this;
        }

        public Communication_2_2 GetRfProgramNameHp3()
        {
            Read(new FapiParameterID(Service.Id, "RfProgramNameHp3", FapiParameterType.ClientInput));
            return this;
        }

        public Communication_2_2 SetRfProgramNameHp3(IEnumerable<double> values)
        {
            Write(new FapiParameterID(Service.Id, "RfProgramNameHp3", FapiParameterType.ClientInput), null, values.ToArray());
            return this;
        }

        public Communication_2_2 GetRfProgramNameHp4()
        {
            Read(new FapiParameterID(Service.Id, "RfProgramNameHp4", FapiParameterType.ClientInput));
            return this;
        }

        public Communication_2_2 SetRfProgramNameHp4(IEnumerable<double> values)
        {
            Write(new FapiParameterID(Service.Id, "RfProgramNameHp4", FapiParameterType.ClientInput), null, values.ToArray());
            return this;
        }

        public Communication_2_2 GetRfProgramNameHp5()
        {
            Read(new FapiParameterID(Service.Id, "RfProgramNameHp5", FapiParameterType.ClientInput));
            return this;
        }

        public Communication_2_2 SetRfProgramNameHp5(IEnumerable<double> values)
        {
            Write(new FapiParameterID(Service.Id, "RfProgramNameHp5", FapiParameterType.ClientInput), null, values.ToArray());
            return this;
        }

        public Communication_2_2 GetRfProgramNameHp6()
        {
            Read(new FapiParameterID(Service.Id, "RfProgramNameHp6", FapiParameterType.ClientInput));
            return this;
        }

        public Communication_2_2 SetRfProgramNameHp6(IEnumerable<double> values)
        {
            Write(new FapiParameterID(Service.Id, "RfProgramNameHp6", FapiParameterType.ClientInput), null, values.ToArray());
            return this;
        }
    }

    [ImplementsService(Name = "ProgramHandling", ID = Service.Id, Version = "2.2", IsReleased = true)]
    public class SettingViewer_2_2 : FapiSettingViewer
    {
        public SettingViewer_2_2(IUnknownStepCallback unknownStepCallback, FapiRequest fapiRequest) : base(fapiRequest, unknownStepCallback)
        {
            CurrentHearingProgram = new ReadOnlyNumberParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "CurrentHearingProgram", FapiParameterType.ClientOutput)));
            NumberOfActivePrograms = new ReadOnlyStepParameterAccessor<NumberOfActiveProgramsStep_2_2>(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "NumberOfActivePrograms", FapiParameterType.ClientOutput), NumberOfActiveProgramsStep_2_2.Steps), unknownStepCallback);
            ListeningSituation = new ReadOnlyProgramDependentNumberParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "ListeningSituation", FapiParameterType.ClientOutput)));
            RfProgramNameHp1 = new ReadOnlyNumberVectorParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "RfProgramNameHp1", FapiParameterType.ClientInput)));
            RfProgramNameHp2 = new ReadOnlyNumberVectorParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "RfProgramNameHp2", FapiParameterType.ClientInput)));
            RfProgramNameHp3 = new ReadOnlyNumberVectorParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "RfProgramNameHp3", FapiParameterType.ClientInput)));
            RfProgramNameHp4 = new ReadOnlyNumberVectorParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "RfProgramNameHp4", FapiParameterType.ClientInput)));
            RfProgramNameHp5 = new ReadOnlyNumberVectorParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "RfProgramNameHp5", FapiParameterType.ClientInput)));
            RfProgramNameHp6 = new ReadOnlyNumberVectorParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new FapiParameterID(Service.Id, "RfProgramNameHp6", FapiParameterType.ClientInput)));
        }

        public virtual ReadOnlyNumberParameterAccessor CurrentHearingProgram { get; }

        public virtual ReadOnlyStepParameterAccessor<NumberOfActiveProgramsStep_2_2> NumberOfActivePrograms { get; }

        public virtual ReadOnlyProgramDependentNumberParameterAccessor ListeningSituation { get; }

        public virtual ReadOnlyNumberVectorParameterAccessor RfProgramNameHp1 { get; }

        public virtual ReadOnlyNumberVectorParameterAccessor RfProgramNameHp2 { get; }

        public virtual ReadOnlyNumberVectorParameterAccessor RfProgramNameHp3 { get; }

        public virtual ReadOnlyNumberVectorParameterAccessor RfProgramNameHp4 { get; }

        public virtual ReadOnlyNumberVectorParameterAccessor RfProgramNameHp5 { get; }

        public virtual ReadOnlyNumberVectorParameterAccessor RfProgramNameHp6 { get; }
    }
}
