// Generated FAPI access layer: step helpers.
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;

namespace FapiAccessLayer
{
    public static class StepExtensions
    {
        /// <summary>On/Yes steps (ID 1) read as true; Off/No (ID 0) and a missing step as false.</summary>
        public static bool ToBool(this Step step) => step != null && step.ID != 0;
    }
}
