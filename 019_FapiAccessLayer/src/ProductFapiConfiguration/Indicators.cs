// Generated FAPI access layer (service descriptions, request builders, setting viewers) for the
// services the app uses. Each member names its service parameter; the framework carries it.
using System.Collections.Generic;
using System.Linq;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;

namespace FapiAccessLayer.ProductFapiConfiguration.Indicators
{
    public class IndicatorBatteryIntervalStep_2_1 : Step
    {
        private IndicatorBatteryIntervalStep_2_1(int id, string name) : base(id, name)
        {
        }

        public static IReadOnlyList<Step> Steps { get; } =
            Enumerable.Range(0, 4).Select(i => (Step)new IndicatorBatteryIntervalStep_2_1(i, i.ToString())).ToList();

        public static explicit operator IndicatorBatteryIntervalStep_2_1(int id) =>
            Steps.OfType<IndicatorBatteryIntervalStep_2_1>().FirstOrDefault(s => s.ID == id) ?? new IndicatorBatteryIntervalStep_2_1(id, id.ToString());
    }

    public class IndicatorBatteryIntervalStep_2_2 : Step
    {
        private IndicatorBatteryIntervalStep_2_2(int id, string name) : base(id, name)
        {
        }

        public static IReadOnlyList<Step> Steps { get; } =
            Enumerable.Range(0, 4).Select(i => (Step)new IndicatorBatteryIntervalStep_2_2(i, i.ToString())).ToList();

        public static explicit operator IndicatorBatteryIntervalStep_2_2(int id) =>
            Steps.OfType<IndicatorBatteryIntervalStep_2_2>().FirstOrDefault(s => s.ID == id) ?? new IndicatorBatteryIntervalStep_2_2(id, id.ToString());
    }

    public class IndicatorBatteryIntervalStep_3_0 : Step
    {
        private IndicatorBatteryIntervalStep_3_0(int id, string name) : base(id, name)
        {
        }

        public static IReadOnlyList<Step> Steps { get; } =
            Enumerable.Range(0, 4).Select(i => (Step)new IndicatorBatteryIntervalStep_3_0(i, i.ToString())).ToList();

        public static explicit operator IndicatorBatteryIntervalStep_3_0(int id) =>
            Steps.OfType<IndicatorBatteryIntervalStep_3_0>().FirstOrDefault(s => s.ID == id) ?? new IndicatorBatteryIntervalStep_3_0(id, id.ToString());
    }

    public class IndicatorBatteryIntervalStep_3_1 : Step
    {
        private IndicatorBatteryIntervalStep_3_1(int id, string name) : base(id, name)
        {
        }

        public static IReadOnlyList<Step> Steps { get; } =
            Enumerable.Range(0, 4).Select(i => (Step)new IndicatorBatteryIntervalStep_3_1(i, i.ToString())).ToList();

        public static explicit operator IndicatorBatteryIntervalStep_3_1(int id) =>
            Steps.OfType<IndicatorBatteryIntervalStep_3_1>().FirstOrDefault(s => s.ID == id) ?? new IndicatorBatteryIntervalStep_3_1(id, id.ToString());
    }
}
