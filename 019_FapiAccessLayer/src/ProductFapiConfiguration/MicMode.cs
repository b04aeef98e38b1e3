// Generated FAPI access layer (service descriptions, request builders, setting viewers) for the
// services the app uses. Each member names its service parameter; the framework carries it.
using System.Collections.Generic;
using System.Linq;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;

namespace FapiAccessLayer.ProductFapiConfiguration.MicMode
{
    public class MicModeStep_3_0 : Step
    {
        private MicModeStep_3_0(int id, string name) : base(id, name)
        {
        }

        public static IReadOnlyList<Step> Steps { get; } =
            Enumerable.Range(0, 8).Select(i => (Step)new MicModeStep_3_0(i, i.ToString())).ToList();

        public static explicit operator MicModeStep_3_0(int id) =>
            Steps.OfType<MicModeStep_3_0>().FirstOrDefault(s => s.ID == id) ?? new MicModeStep_3_0(id, id.ToString());
    }

    public class MicModeStep_6_0 : Step
    {
        private MicModeStep_6_0(int id, string name) : base(id, name)
        {
        }

        public static IReadOnlyList<Step> Steps { get; } =
            Enumerable.Range(0, 8).Select(i => (Step)new MicModeStep_6_0(i, i.ToString())).ToList();

        public static explicit operator MicModeStep_6_0(int id) =>
            Steps.OfType<MicModeStep_6_0>().FirstOrDefault(s => s.ID == id) ?? new MicModeStep_6_0(id, id.ToString());
    }

    public class NfcNotAvailableStep_3_0 : Step
    {
        public static readonly NfcNotAvailableStep_3_0 Feature_available = new NfcNotAvailableStep_3_0(0, "Feature_available");
        public static readonly NfcNotAvailableStep_3_0 Feature_not_available = new NfcNotAvailableStep_3_0(1, "Feature_not_available");

        private NfcNotAvailableStep_3_0(int id, string name) : base(id, name)
        {
        }

        public static IReadOnlyList<Step> Steps { get; } = new List<Step> { Feature_available, Feature_not_available };

        public static explicit operator NfcNotAvailableStep_3_0(bool value) => value ? Feature_not_available : Feature_available;

        public static explicit operator NfcNotAvailableStep_3_0(int id) =>
            Steps.OfType<NfcNotAvailableStep_3_0>().FirstOrDefault(s => s.ID == id) ?? new NfcNotAvailableStep_3_0(id, id.ToString());
    }

    public class NfcNotAvailableStep_6_0 : Step
    {
        public static readonly NfcNotAvailableStep_6_0 Feature_available = new NfcNotAvailableStep_6_0(0, "Feature_available");
        public static readonly NfcNotAvailableStep_6_0 Feature_not_available = new NfcNotAvailableStep_6_0(1, "Feature_not_available");

        private NfcNotAvailableStep_6_0(int id, string name) : base(id, name)
        {
        }

        public static IReadOnlyList<Step> Steps { get; } = new List<Step> { Feature_available, Feature_not_available };

        public static explicit operator NfcNotAvailableStep_6_0(bool value) => value ? Feature_not_available : Feature_available;

        public static explicit operator NfcNotAvailableStep_6_0(int id) =>
            Steps.OfType<NfcNotAvailableStep_6_0>().FirstOrDefault(s => s.ID == id) ?? new NfcNotAvailableStep_6_0(id, id.ToString());
    }
}
