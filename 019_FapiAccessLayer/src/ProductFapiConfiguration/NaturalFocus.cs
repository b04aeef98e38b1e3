// Generated FAPI access layer (service descriptions, request builders, setting viewers) for the
// services the app uses. Each member names its service parameter; the framework carries it.
using System.Collections.Generic;
using System.Linq;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;

namespace FapiAccessLayer.ProductFapiConfiguration.NaturalFocus
{
    public class NaturalFocusStrengthPresetStep_2_0 : Step
    {
        private NaturalFocusStrengthPresetStep_2_0(int id, string name) : base(id, name)
        {
        }

        public static IReadOnlyList<Step> Steps { get; } =
            Enumerable.Range(0, 5).Select(i => (Step)new NaturalFocusStrengthPresetStep_2_0(i, i.ToString())).ToList();

        public static explicit operator NaturalFocusStrengthPresetStep_2_0(int id) =>
            Steps.OfType<NaturalFocusStrengthPresetStep_2_0>().FirstOrDefault(s => s.ID == id) ?? new NaturalFocusStrengthPresetStep_2_0(id, id.ToString());
    }

    public class NaturalFocusStrengthPresetStep_2_1 : Step
    {
        private NaturalFocusStrengthPresetStep_2_1(int id, string name) : base(id, name)
        {
        }

        public static IReadOnlyList<Step> Steps { get; } =
            Enumerable.Range(0, 5).Select(i => (Step)new NaturalFocusStrengthPresetStep_2_1(i, i.ToString())).ToList();

        public static explicit operator NaturalFocusStrengthPresetStep_2_1(int id) =>
            Steps.OfType<NaturalFocusStrengthPresetStep_2_1>().FirstOrDefault(s => s.ID == id) ?? new NaturalFocusStrengthPresetStep_2_1(id, id.ToString());
    }
}
