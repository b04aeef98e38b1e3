// Generated FAPI access layer (service descriptions, request builders, setting viewers) for the
// services the app uses. Each member names its service parameter; the framework carries it.
using System.Collections.Generic;
using System.Linq;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;

namespace FapiAccessLayer.ProductFapiConfiguration.BabyBoomer
{
    public class BabyBoomerEnableStep_1_0 : Step
    {
        private BabyBoomerEnableStep_1_0(int id, string name) : base(id, name)
        {
        }

        public static IReadOnlyList<Step> Steps { get; } =
            Enumerable.Range(0, 8).Select(i => (Step)new BabyBoomerEnableStep_1_0(i, i.ToString())).ToList();

        public static explicit operator BabyBoomerEnableStep_1_0(int id) =>
            Steps.OfType<BabyBoomerEnableStep_1_0>().FirstOrDefault(s => s.ID == id) ?? new BabyBoomerEnableStep_1_0(id, id.ToString());
    }

    public class CommandInput_BabyBoomerModeStep_3_0 : Step
    {
        private CommandInput_BabyBoomerModeStep_3_0(int id, string name) : base(id, name)
        {
        }

        public static IReadOnlyList<Step> Steps { get; } =
            Enumerable.Range(0, 8).Select(i => (Step)new CommandInput_BabyBoomerModeStep_3_0(i, i.ToString())).ToList();

        public static explicit operator CommandInput_BabyBoomerModeStep_3_0(int id) =>
            Steps.OfType<CommandInput_BabyBoomerModeStep_3_0>().FirstOrDefault(s => s.ID == id) ?? new CommandInput_BabyBoomerModeStep_3_0(id, id.ToString());
    }
}
