// Generated FAPI access layer (service descriptions, request builders, setting viewers) for the
// services the app uses. Each member names its service parameter; the framework carries it.
using System.Collections.Generic;
using System.Linq;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;

namespace FapiAccessLayer.ProductFapiConfiguration.PowerManagement
{
    public class BatteryTypeStep_4_1 : Step
    {
        public static readonly BatteryTypeStep_4_1 ZincAir = new BatteryTypeStep_4_1(0, "ZincAir");
        public static readonly BatteryTypeStep_4_1 Rechargeable = new BatteryTypeStep_4_1(1, "Rechargeable");

        private BatteryTypeStep_4_1(int id, string name) : base(id, name)
        {
        }

        public static IReadOnlyList<Step> Steps { get; } = new List<Step> { ZincAir, Rechargeable };

        public static explicit operator BatteryTypeStep_4_1(bool value) => value ? Rechargeable : ZincAir;

        public static explicit operator BatteryTypeStep_4_1(int id) =>
            Steps.OfType<BatteryTypeStep_4_1>().FirstOrDefault(s => s.ID == id) ?? new BatteryTypeStep_4_1(id, id.ToString());
    }

    public class BatteryTypeStep_5_0 : Step
    {
        public static readonly BatteryTypeStep_5_0 ZincAir = new BatteryTypeStep_5_0(0, "ZincAir");
        public static readonly BatteryTypeStep_5_0 Rechargeable = new BatteryTypeStep_5_0(1, "Rechargeable");

        private BatteryTypeStep_5_0(int id, string name) : base(id, name)
        {
        }

        public static IReadOnlyList<Step> Steps { get; } = new List<Step> { ZincAir, Rechargeable };

        public static explicit operator BatteryTypeStep_5_0(bool value) => value ? Rechargeable : ZincAir;

        public static explicit operator BatteryTypeStep_5_0(int id) =>
            Steps.OfType<BatteryTypeStep_5_0>().FirstOrDefault(s => s.ID == id) ?? new BatteryTypeStep_5_0(id, id.ToString());
    }

    public class BatteryTypeStep_5_1 : Step
    {
        public static readonly BatteryTypeStep_5_1 ZincAir = new BatteryTypeStep_5_1(0, "ZincAir");
        public static readonly BatteryTypeStep_5_1 Rechargeable = new BatteryTypeStep_5_1(1, "Rechargeable");

        private BatteryTypeStep_5_1(int id, string name) : base(id, name)
        {
        }

        public static IReadOnlyList<Step> Steps { get; } = new List<Step> { ZincAir, Rechargeable };

        public static explicit operator BatteryTypeStep_5_1(bool value) => value ? Rechargeable : ZincAir;

        public static explicit operator BatteryTypeStep_5_1(int id) =>
            Steps.OfType<BatteryTypeStep_5_1>().FirstOrDefault(s => s.ID == id) ?? new BatteryTypeStep_5_1(id, id.ToString());
    }
}
