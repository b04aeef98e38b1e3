// Generated FAPI access layer (service descriptions, request builders, setting viewers) for the
// services the app uses. Each member names its service parameter; the framework carries it.
using System.Collections.Generic;
using System.Linq;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;

namespace FapiAccessLayer.ProductFapiConfiguration.UserControl
{
    public class PowerOnDelayEnableStep_3_1 : Step
    {
        public static readonly PowerOnDelayEnableStep_3_1 NoStartupMelody = new PowerOnDelayEnableStep_3_1(0, "NoStartupMelody");
        public static readonly PowerOnDelayEnableStep_3_1 PlayStartupMelody = new PowerOnDelayEnableStep_3_1(1, "PlayStartupMelody");

        private PowerOnDelayEnableStep_3_1(int id, string name) : base(id, name)
        {
        }

        public static IReadOnlyList<Step> Steps { get; } = new List<Step> { NoStartupMelody, PlayStartupMelody };

        public static explicit operator PowerOnDelayEnableStep_3_1(bool value) => value ? PlayStartupMelody : NoStartupMelody;

        public static explicit operator PowerOnDelayEnableStep_3_1(int id) =>
            Steps.OfType<PowerOnDelayEnableStep_3_1>().FirstOrDefault(s => s.ID == id) ?? new PowerOnDelayEnableStep_3_1(id, id.ToString());
    }

    public class PowerOnDelayEnableStep_4_0 : Step
    {
        public static readonly PowerOnDelayEnableStep_4_0 NoStartupMelody = new PowerOnDelayEnableStep_4_0(0, "NoStartupMelody");
        public static readonly PowerOnDelayEnableStep_4_0 PlayStartupMelody = new PowerOnDelayEnableStep_4_0(1, "PlayStartupMelody");

        private PowerOnDelayEnableStep_4_0(int id, string name) : base(id, name)
        {
        }

        public static IReadOnlyList<Step> Steps { get; } = new List<Step> { NoStartupMelody, PlayStartupMelody };

        public static explicit operator PowerOnDelayEnableStep_4_0(bool value) => value ? PlayStartupMelody : NoStartupMelody;

        public static explicit operator PowerOnDelayEnableStep_4_0(int id) =>
            Steps.OfType<PowerOnDelayEnableStep_4_0>().FirstOrDefault(s => s.ID == id) ?? new PowerOnDelayEnableStep_4_0(id, id.ToString());
    }

    public class PowerOnDelayEnableStep_5_0 : Step
    {
        public static readonly PowerOnDelayEnableStep_5_0 NoStartupMelody = new PowerOnDelayEnableStep_5_0(0, "NoStartupMelody");
        public static readonly PowerOnDelayEnableStep_5_0 PlayStartupMelody = new PowerOnDelayEnableStep_5_0(1, "PlayStartupMelody");

        private PowerOnDelayEnableStep_5_0(int id, string name) : base(id, name)
        {
        }

        public static IReadOnlyList<Step> Steps { get; } = new List<Step> { NoStartupMelody, PlayStartupMelody };

        public static explicit operator PowerOnDelayEnableStep_5_0(bool value) => value ? PlayStartupMelody : NoStartupMelody;

        public static explicit operator PowerOnDelayEnableStep_5_0(int id) =>
            Steps.OfType<PowerOnDelayEnableStep_5_0>().FirstOrDefault(s => s.ID == id) ?? new PowerOnDelayEnableStep_5_0(id, id.ToString());
    }

    public class PowerOnDelayStep_3_1 : Step
    {
        private PowerOnDelayStep_3_1(int id, string name) : base(id, name)
        {
        }

        public static IReadOnlyList<Step> Steps { get; } =
            Enumerable.Range(0, 3).Select(i => (Step)new PowerOnDelayStep_3_1(i, i.ToString())).ToList();

        public static explicit operator PowerOnDelayStep_3_1(int id) =>
            Steps.OfType<PowerOnDelayStep_3_1>().FirstOrDefault(s => s.ID == id) ?? new PowerOnDelayStep_3_1(id, id.ToString());
    }

    public class PowerOnDelayStep_4_0 : Step
    {
        private PowerOnDelayStep_4_0(int id, string name) : base(id, name)
        {
        }

        public static IReadOnlyList<Step> Steps { get; } =
            Enumerable.Range(0, 3).Select(i => (Step)new PowerOnDelayStep_4_0(i, i.ToString())).ToList();

        public static explicit operator PowerOnDelayStep_4_0(int id) =>
            Steps.OfType<PowerOnDelayStep_4_0>().FirstOrDefault(s => s.ID == id) ?? new PowerOnDelayStep_4_0(id, id.ToString());
    }

    public class PowerOnDelayStep_5_0 : Step
    {
        private PowerOnDelayStep_5_0(int id, string name) : base(id, name)
        {
        }

        public static IReadOnlyList<Step> Steps { get; } =
            Enumerable.Range(0, 3).Select(i => (Step)new PowerOnDelayStep_5_0(i, i.ToString())).ToList();

        public static explicit operator PowerOnDelayStep_5_0(int id) =>
            Steps.OfType<PowerOnDelayStep_5_0>().FirstOrDefault(s => s.ID == id) ?? new PowerOnDelayStep_5_0(id, id.ToString());
    }
}
