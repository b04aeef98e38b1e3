// Generated FAPI access layer (service descriptions, request builders, setting viewers) for the
// services the app uses. Each member names its service parameter; the framework carries it.
using System.Collections.Generic;
using System.Linq;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;

namespace FapiAccessLayer.ProductFapiConfiguration.GeneralHearingInstrumentDescription
{
    public class ShellTypeStep_3_1 : Step
    {
        private ShellTypeStep_3_1(int id, string name) : base(id, name)
        {
        }

        public static IReadOnlyList<Step> Steps { get; } =
            Enumerable.Range(0, 16).Select(i => (Step)new ShellTypeStep_3_1(i, i.ToString())).ToList();

        public static explicit operator ShellTypeStep_3_1(int id) =>
            Steps.OfType<ShellTypeStep_3_1>().FirstOrDefault(s => s.ID == id) ?? new ShellTypeStep_3_1(id, id.ToString());
    }
}
