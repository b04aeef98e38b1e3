// Generated FAPI access layer (service descriptions, request builders, setting viewers) for the
// services the app uses. Each member names its service parameter; the framework carries it.
using System.Collections.Generic;
using System.Linq;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;

namespace FapiAccessLayer.ProductFapiConfiguration.ProgramHandling
{
    public class NumberOfActiveProgramsStep_2_2 : Step
    {
        private NumberOfActiveProgramsStep_2_2(int id, string name) : base(id, name)
        {
        }

        public static IReadOnlyList<Step> Steps { get; } =
            Enumerable.Range(0, 7).Select(i => (Step)new NumberOfActiveProgramsStep_2_2(i, i.ToString())).ToList();

        public static explicit operator NumberOfActiveProgramsStep_2_2(int id) =>
            Steps.OfType<NumberOfActiveProgramsStep_2_2>().FirstOrDefault(s => s.ID == id) ?? new NumberOfActiveProgramsStep_2_2(id, id.ToString());
    }
}
