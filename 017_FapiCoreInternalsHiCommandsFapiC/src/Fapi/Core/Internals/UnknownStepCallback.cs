using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;
using FapiAccessLayer;
using Foundation.Core.BusinessLayer.Logger;

namespace Fapi.Core.Internals
{
    /// <summary>Logs raw values a hearing aid reports that match no step of the parameter.</summary>
    public class UnknownStepCallback : IUnknownStepCallback
    {
        public void UnknownStepReceived(FapiParameterID parameterId, int rawValue)
        {
            Log.Error($"Unknown step value {rawValue} for FAPI parameter {parameterId}.");
        }
    }
}
