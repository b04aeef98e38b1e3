// Generated FAPI access layer (service descriptions, request builders, setting viewers) for the
// services the app uses. Each member names its service parameter; the framework carries it.
using System.Collections.Generic;
using System.Linq;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;

namespace FapiAccessLayer.ProductFapiConfiguration.UserConfigurableFeatures
{
    public class CommandInput_IntelliZoomValueStep_2_5 : Step
    {
        private CommandInput_IntelliZoomValueStep_2_5(int id, string name) : base(id, name)
        {
        }

        public static IReadOnlyList<Step> Steps { get; } =
            Enumerable.Range(0, 8).Select(i => (Step)new CommandInput_IntelliZoomValueStep_2_5(i, i.ToString())).ToList();

        public static explicit operator CommandInput_IntelliZoomValueStep_2_5(int id) =>
            Steps.OfType<CommandInput_IntelliZoomValueStep_2_5>().FirstOrDefault(s => s.ID == id) ?? new CommandInput_IntelliZoomValueStep_2_5(id, id.ToString());
    }

    public class CommandInput_IntelliZoomValueStep_3_0 : Step
    {
        private CommandInput_IntelliZoomValueStep_3_0(int id, string name) : base(id, name)
        {
        }

        public static IReadOnlyList<Step> Steps { get; } =
            Enumerable.Range(0, 8).Select(i => (Step)new CommandInput_IntelliZoomValueStep_3_0(i, i.ToString())).ToList();

        public static explicit operator CommandInput_IntelliZoomValueStep_3_0(int id) =>
            Steps.OfType<CommandInput_IntelliZoomValueStep_3_0>().FirstOrDefault(s => s.ID == id) ?? new CommandInput_IntelliZoomValueStep_3_0(id, id.ToString());
    }

    public class CommandInput_IntelliZoomValueStep_3_1 : Step
    {
        private CommandInput_IntelliZoomValueStep_3_1(int id, string name) : base(id, name)
        {
        }

        public static IReadOnlyList<Step> Steps { get; } =
            Enumerable.Range(0, 8).Select(i => (Step)new CommandInput_IntelliZoomValueStep_3_1(i, i.ToString())).ToList();

        public static explicit operator CommandInput_IntelliZoomValueStep_3_1(int id) =>
            Steps.OfType<CommandInput_IntelliZoomValueStep_3_1>().FirstOrDefault(s => s.ID == id) ?? new CommandInput_IntelliZoomValueStep_3_1(id, id.ToString());
    }

    public class CommandInput_IntelliZoomValueStep_3_2 : Step
    {
        private CommandInput_IntelliZoomValueStep_3_2(int id, string name) : base(id, name)
        {
        }

        public static IReadOnlyList<Step> Steps { get; } =
            Enumerable.Range(0, 8).Select(i => (Step)new CommandInput_IntelliZoomValueStep_3_2(i, i.ToString())).ToList();

        public static explicit operator CommandInput_IntelliZoomValueStep_3_2(int id) =>
            Steps.OfType<CommandInput_IntelliZoomValueStep_3_2>().FirstOrDefault(s => s.ID == id) ?? new CommandInput_IntelliZoomValueStep_3_2(id, id.ToString());
    }
}
