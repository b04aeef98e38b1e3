// Stand-in for the maker's FAPI framework: typed read access to the values and error codes of a
// request's answer.
using System;
using System.Collections.Generic;
using System.Linq;

namespace DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts
{
    public class FapiRequestParameterAccessor
    {
        public FapiRequestParameterAccessor(FapiRequest fapiRequest, FapiParameterID parameterId)
        {
            Request = fapiRequest;
            ParameterId = parameterId;
        }

        public FapiRequestParameterAccessor(FapiRequest fapiRequest, FapiParameterID parameterId, NumberParameter numberParameter)
            : this(fapiRequest, parameterId)
        {
            NumberParameter = numberParameter;
        }

        public FapiRequestParameterAccessor(FapiRequest fapiRequest, FapiParameterID parameterId, IEnumerable<IStepValue> steps)
            : this(fapiRequest, parameterId)
        {
            Steps = steps;
        }

        public FapiRequest Request { get; }

        public FapiParameterID ParameterId { get; }

        public NumberParameter NumberParameter { get; }

        public IEnumerable<IStepValue> Steps { get; }

        public double[] GetValues(int? program)
        {
            var entry = Request?.FindEntry(ParameterId, program);
            if (entry == null)
            {
                throw new InvalidOperationException($"Parameter {ParameterId} is not part of the request.");
            }

            if (entry.Result == null)
            {
                throw new InvalidOperationException(
                    $"Parameter {ParameterId} has no value (error code {entry.ErrorCode?.ToString() ?? "none"}).");
            }

            return entry.Result;
        }

        public int? GetErrorCode() => Request?.FindEntry(ParameterId, null)?.ErrorCode;
    }

    public abstract class ReadOnlyParameterAccessor
    {
        protected ReadOnlyParameterAccessor(FapiRequestParameterAccessor accessor, IUnknownStepValueCallback unknownStepCallback = null)
        {
            Accessor = accessor;
            UnknownStepCallback = unknownStepCallback;
        }

        protected FapiRequestParameterAccessor Accessor { get; }

        protected IUnknownStepValueCallback UnknownStepCallback { get; }

        /// <summary>The device's error code for this entry of the request; null when it was not answered.</summary>
        public int? ErrorCode => Accessor.GetErrorCode();

        protected T ToStep<T>(double raw) where T : class, IStepValue =>
            StepLookup.Find<T>(Accessor.Steps, Accessor.ParameterId, (int)raw, UnknownStepCallback);
    }

    public class ReadOnlyNumberParameterAccessor : ReadOnlyParameterAccessor
    {
        public ReadOnlyNumberParameterAccessor(FapiRequestParameterAccessor accessor) : base(accessor)
        {
        }

        public double Value => Accessor.GetValues(null).FirstOrDefault();
    }

    public class ReadOnlyProgramDependentNumberParameterAccessor : ReadOnlyParameterAccessor
    {
        public ReadOnlyProgramDependentNumberParameterAccessor(FapiRequestParameterAccessor accessor) : base(accessor)
        {
        }

        public double GetValueInProgram(int program) => Accessor.GetValues(program).FirstOrDefault();
    }

    public class ReadOnlyNumberVectorParameterAccessor : ReadOnlyParameterAccessor
    {
        public ReadOnlyNumberVectorParameterAccessor(FapiRequestParameterAccessor accessor) : base(accessor)
        {
        }

        public IEnumerable<double> GetElements() => Accessor.GetValues(null);

        public int? GetErrorCode() => Accessor.GetErrorCode();
    }

    public class ReadOnlyStepParameterAccessor<T> : ReadOnlyParameterAccessor where T : class, IStepValue
    {
        public ReadOnlyStepParameterAccessor(FapiRequestParameterAccessor accessor, IUnknownStepValueCallback unknownStepCallback)
            : base(accessor, unknownStepCallback)
        {
        }

        public T Value => ToStep<T>(Accessor.GetValues(null).FirstOrDefault());
    }

    public class ReadOnlyProgramDependentStepParameterAccessor<T> : ReadOnlyParameterAccessor where T : class, IStepValue
    {
        public ReadOnlyProgramDependentStepParameterAccessor(FapiRequestParameterAccessor accessor, IUnknownStepValueCallback unknownStepCallback)
            : base(accessor, unknownStepCallback)
        {
        }

        public T GetValueInProgram(int program) => ToStep<T>(Accessor.GetValues(program).FirstOrDefault());
    }

    public class ReadOnlyProgramDependentStepVectorParameterAccessor<T> : ReadOnlyParameterAccessor where T : class, IStepValue
    {
        public ReadOnlyProgramDependentStepVectorParameterAccessor(FapiRequestParameterAccessor accessor, IUnknownStepValueCallback unknownStepCallback)
            : base(accessor, unknownStepCallback)
        {
        }

        public IEnumerable<T> GetElements(int program) => Accessor.GetValues(program).Select(ToStep<T>).ToList();
    }

    public class ReadOnlyNumberCommandParameterAccessor : ReadOnlyParameterAccessor
    {
        public ReadOnlyNumberCommandParameterAccessor(FapiRequestParameterAccessor accessor) : base(accessor)
        {
        }
    }
}
