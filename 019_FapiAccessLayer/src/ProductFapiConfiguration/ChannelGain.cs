// Generated FAPI access layer (service descriptions, request builders, setting viewers) for the
// services the app uses. Each member names its service parameter; the framework carries it.
using System.Collections.Generic;
using System.Linq;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;

namespace FapiAccessLayer.ProductFapiConfiguration.ChannelGain
{
    public class GainLimitOffsetsStep_3_1 : Step
    {
        private GainLimitOffsetsStep_3_1(int id, string name) : base(id, name)
        {
        }

        public static IReadOnlyList<Step> Steps { get; } =
            Enumerable.Range(-128, 256).Select(i => (Step)new GainLimitOffsetsStep_3_1(i, i.ToString())).ToList();

        public static explicit operator GainLimitOffsetsStep_3_1(int id) =>
            Steps.OfType<GainLimitOffsetsStep_3_1>().FirstOrDefault(s => s.ID == id) ?? new GainLimitOffsetsStep_3_1(id, id.ToString());
    }

    public class GainLimitOffsetsStep_3_3 : Step
    {
        private GainLimitOffsetsStep_3_3(int id, string name) : base(id, name)
        {
        }

        public static IReadOnlyList<Step> Steps { get; } =
            Enumerable.Range(-128, 256).Select(i => (Step)new GainLimitOffsetsStep_3_3(i, i.ToString())).ToList();

        public static explicit operator GainLimitOffsetsStep_3_3(int id) =>
            Steps.OfType<GainLimitOffsetsStep_3_3>().FirstOrDefault(s => s.ID == id) ?? new GainLimitOffsetsStep_3_3(id, id.ToString());
    }
}
