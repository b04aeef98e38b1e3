// Generated FAPI access layer (service descriptions, request builders, setting viewers) for the
// services the app uses. Each member names its service parameter; the framework carries it.
using System.Collections.Generic;
using System.Linq;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;

namespace FapiAccessLayer.ProductFapiConfiguration.TinnitusTherapy
{
    public class TinnitusOceanSettingStep_2_4 : Step
    {
        private TinnitusOceanSettingStep_2_4(int id, string name) : base(id, name)
        {
        }

        public static IReadOnlyList<Step> Steps { get; } =
            Enumerable.Range(0, 8).Select(i => (Step)new TinnitusOceanSettingStep_2_4(i, i.ToString())).ToList();

        public static explicit operator TinnitusOceanSettingStep_2_4(int id) =>
            Steps.OfType<TinnitusOceanSettingStep_2_4>().FirstOrDefault(s => s.ID == id) ?? new TinnitusOceanSettingStep_2_4(id, id.ToString());
    }

    public class TinnitusOceanSettingStep_3_1 : Step
    {
        private TinnitusOceanSettingStep_3_1(int id, string name) : base(id, name)
        {
        }

        public static IReadOnlyList<Step> Steps { get; } =
            Enumerable.Range(0, 8).Select(i => (Step)new TinnitusOceanSettingStep_3_1(i, i.ToString())).ToList();

        public static explicit operator TinnitusOceanSettingStep_3_1(int id) =>
            Steps.OfType<TinnitusOceanSettingStep_3_1>().FirstOrDefault(s => s.ID == id) ?? new TinnitusOceanSettingStep_3_1(id, id.ToString());
    }

    public class TinnitusOceanSyncStep_2_4 : Step
    {
        public static readonly TinnitusOceanSyncStep_2_4 off = new TinnitusOceanSyncStep_2_4(0, "off");
        public static readonly TinnitusOceanSyncStep_2_4 on = new TinnitusOceanSyncStep_2_4(1, "on");

        private TinnitusOceanSyncStep_2_4(int id, string name) : base(id, name)
        {
        }

        public static IReadOnlyList<Step> Steps { get; } = new List<Step> { off, on };

        public static explicit operator TinnitusOceanSyncStep_2_4(bool value) => value ? on : off;

        public static explicit operator TinnitusOceanSyncStep_2_4(int id) =>
            Steps.OfType<TinnitusOceanSyncStep_2_4>().FirstOrDefault(s => s.ID == id) ?? new TinnitusOceanSyncStep_2_4(id, id.ToString());
    }

    public class TinnitusNoisePresetStep_2_4 : Step
    {
        private TinnitusNoisePresetStep_2_4(int id, string name) : base(id, name)
        {
        }

        public static IReadOnlyList<Step> Steps { get; } =
            Enumerable.Range(0, 8).Select(i => (Step)new TinnitusNoisePresetStep_2_4(i, i.ToString())).ToList();

        public static explicit operator TinnitusNoisePresetStep_2_4(int id) =>
            Steps.OfType<TinnitusNoisePresetStep_2_4>().FirstOrDefault(s => s.ID == id) ?? new TinnitusNoisePresetStep_2_4(id, id.ToString());
    }

    public class TinnitusNoisePresetStep_3_1 : Step
    {
        private TinnitusNoisePresetStep_3_1(int id, string name) : base(id, name)
        {
        }

        public static IReadOnlyList<Step> Steps { get; } =
            Enumerable.Range(0, 8).Select(i => (Step)new TinnitusNoisePresetStep_3_1(i, i.ToString())).ToList();

        public static explicit operator TinnitusNoisePresetStep_3_1(int id) =>
            Steps.OfType<TinnitusNoisePresetStep_3_1>().FirstOrDefault(s => s.ID == id) ?? new TinnitusNoisePresetStep_3_1(id, id.ToString());
    }

    public class TinnitusOceanSyncStep_3_1 : Step
    {
        public static readonly TinnitusOceanSyncStep_3_1 off = new TinnitusOceanSyncStep_3_1(0, "off");
        public static readonly TinnitusOceanSyncStep_3_1 on = new TinnitusOceanSyncStep_3_1(1, "on");

        private TinnitusOceanSyncStep_3_1(int id, string name) : base(id, name)
        {
        }

        public static IReadOnlyList<Step> Steps { get; } = new List<Step> { off, on };

        public static explicit operator TinnitusOceanSyncStep_3_1(bool value) => value ? on : off;

        public static explicit operator TinnitusOceanSyncStep_3_1(int id) =>
            Steps.OfType<TinnitusOceanSyncStep_3_1>().FirstOrDefault(s => s.ID == id) ?? new TinnitusOceanSyncStep_3_1(id, id.ToString());
    }
}
