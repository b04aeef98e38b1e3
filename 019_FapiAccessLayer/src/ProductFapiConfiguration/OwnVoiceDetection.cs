// Generated FAPI access layer (service descriptions, request builders, setting viewers) for the
// services the app uses. Each member names its service parameter; the framework carries it.
using System.Collections.Generic;
using System.Linq;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;

namespace FapiAccessLayer.ProductFapiConfiguration.OwnVoiceDetection
{
    public class OvdStrengthStep_3_0 : Step
    {
        private OvdStrengthStep_3_0(int id, string name) : base(id, name)
        {
        }

        public static IReadOnlyList<Step> Steps { get; } =
            Enumerable.Range(0, 5).Select(i => (Step)new OvdStrengthStep_3_0(i, i.ToString())).ToList();

        public static explicit operator OvdStrengthStep_3_0(int id) =>
            Steps.OfType<OvdStrengthStep_3_0>().FirstOrDefault(s => s.ID == id) ?? new OvdStrengthStep_3_0(id, id.ToString());
    }
}
