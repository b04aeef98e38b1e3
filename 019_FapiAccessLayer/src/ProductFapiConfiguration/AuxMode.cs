// Generated FAPI access layer (service descriptions, request builders, setting viewers) for the
// services the app uses. Each member names its service parameter; the framework carries it.
using System.Collections.Generic;
using System.Linq;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;

namespace FapiAccessLayer.ProductFapiConfiguration.AuxMode
{
    public class NearEndListeningEnhancementUserDisableStep_3_0 : Step
    {
        public static readonly NearEndListeningEnhancementUserDisableStep_3_0 Disabled = new NearEndListeningEnhancementUserDisableStep_3_0(0, "Disabled");
        public static readonly NearEndListeningEnhancementUserDisableStep_3_0 Enabled = new NearEndListeningEnhancementUserDisableStep_3_0(1, "Enabled");

        private NearEndListeningEnhancementUserDisableStep_3_0(int id, string name) : base(id, name)
        {
        }

        public static IReadOnlyList<Step> Steps { get; } = new List<Step> { Disabled, Enabled };

        public static explicit operator NearEndListeningEnhancementUserDisableStep_3_0(bool value) => value ? Enabled : Disabled;

        public static explicit operator NearEndListeningEnhancementUserDisableStep_3_0(int id) =>
            Steps.OfType<NearEndListeningEnhancementUserDisableStep_3_0>().FirstOrDefault(s => s.ID == id) ?? new NearEndListeningEnhancementUserDisableStep_3_0(id, id.ToString());
    }

    public class NearEndListeningEnhancementUserDisableStep_4_0 : Step
    {
        public static readonly NearEndListeningEnhancementUserDisableStep_4_0 Disabled = new NearEndListeningEnhancementUserDisableStep_4_0(0, "Disabled");
        public static readonly NearEndListeningEnhancementUserDisableStep_4_0 Enabled = new NearEndListeningEnhancementUserDisableStep_4_0(1, "Enabled");

        private NearEndListeningEnhancementUserDisableStep_4_0(int id, string name) : base(id, name)
        {
        }

        public static IReadOnlyList<Step> Steps { get; } = new List<Step> { Disabled, Enabled };

        public static explicit operator NearEndListeningEnhancementUserDisableStep_4_0(bool value) => value ? Enabled : Disabled;

        public static explicit operator NearEndListeningEnhancementUserDisableStep_4_0(int id) =>
            Steps.OfType<NearEndListeningEnhancementUserDisableStep_4_0>().FirstOrDefault(s => s.ID == id) ?? new NearEndListeningEnhancementUserDisableStep_4_0(id, id.ToString());
    }
}
