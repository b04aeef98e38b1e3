// Stand-in for the maker's FAPI framework: what the framework needs of step values (named values
// of a parameter, defined by the generated access layer) and of the callback that hears about raw
// values matching no known step.
using System.Collections.Generic;

namespace DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts
{
    public interface IStepValue
    {
        int ID { get; }
    }

    public interface IUnknownStepValueCallback
    {
        void UnknownStepReceived(FapiParameterID parameterId, int rawValue);
    }

    public static class StepLookup
    {
        /// <summary>The step with the given ID, or null (after telling the callback) when none has it.</summary>
        public static T Find<T>(IEnumerable<IStepValue> steps, FapiParameterID id, int rawValue, IUnknownStepValueCallback callback)
            where T : class, IStepValue
        {
            if (steps != null)
            {
                foreach (var step in steps)
                {
                    if (step.ID == rawValue && step is T found)
                    {
                        return found;
                    }
                }
            }

            callback?.UnknownStepReceived(id, rawValue);
            return null;
        }
    }
}
