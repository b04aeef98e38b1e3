// Generated FAPI access layer (service descriptions, request builders, setting viewers) for the
// services the app uses. Each member names its service parameter; the framework carries it.
using System.Collections.Generic;
using System.Linq;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;

namespace FapiAccessLayer
{
    public class OnOffStep : Step
    {
        public static readonly OnOffStep Off = new OnOffStep(0, "Off");
        public static readonly OnOffStep On = new OnOffStep(1, "On");

        private OnOffStep(int id, string name) : base(id, name)
        {
        }

        public static IReadOnlyList<Step> Steps { get; } = new List<Step> { Off, On };

        public static explicit operator OnOffStep(bool value) => value ? On : Off;

        public static explicit operator OnOffStep(int id) =>
            Steps.OfType<OnOffStep>().FirstOrDefault(s => s.ID == id) ?? new OnOffStep(id, id.ToString());
    }

    public class OnOffLowercaseStep : Step
    {
        public static readonly OnOffLowercaseStep off = new OnOffLowercaseStep(0, "off");
        public static readonly OnOffLowercaseStep on = new OnOffLowercaseStep(1, "on");

        private OnOffLowercaseStep(int id, string name) : base(id, name)
        {
        }

        public static IReadOnlyList<Step> Steps { get; } = new List<Step> { off, on };

        public static explicit operator OnOffLowercaseStep(bool value) => value ? on : off;

        public static explicit operator OnOffLowercaseStep(int id) =>
            Steps.OfType<OnOffLowercaseStep>().FirstOrDefault(s => s.ID == id) ?? new OnOffLowercaseStep(id, id.ToString());
    }

    public class YesNoStep : Step
    {
        public static readonly YesNoStep No = new YesNoStep(0, "No");
        public static readonly YesNoStep Yes = new YesNoStep(1, "Yes");

        private YesNoStep(int id, string name) : base(id, name)
        {
        }

        public static IReadOnlyList<Step> Steps { get; } = new List<Step> { No, Yes };

        public static explicit operator YesNoStep(bool value) => value ? Yes : No;

        public static explicit operator YesNoStep(int id) =>
            Steps.OfType<YesNoStep>().FirstOrDefault(s => s.ID == id) ?? new YesNoStep(id, id.ToString());
    }

    public class YesNoLowercaseStep : Step
    {
        public static readonly YesNoLowercaseStep no = new YesNoLowercaseStep(0, "no");
        public static readonly YesNoLowercaseStep yes = new YesNoLowercaseStep(1, "yes");

        private YesNoLowercaseStep(int id, string name) : base(id, name)
        {
        }

        public static IReadOnlyList<Step> Steps { get; } = new List<Step> { no, yes };

        public static explicit operator YesNoLowercaseStep(bool value) => value ? yes : no;

        public static explicit operator YesNoLowercaseStep(int id) =>
            Steps.OfType<YesNoLowercaseStep>().FirstOrDefault(s => s.ID == id) ?? new YesNoLowercaseStep(id, id.ToString());
    }
}
