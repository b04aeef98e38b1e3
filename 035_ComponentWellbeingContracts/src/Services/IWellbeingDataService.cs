using System;
using System.Threading.Tasks;

namespace Component.Wellbeing.Contracts.Services
{
    /// <summary>
    /// Delivers the wellbeing figures: RefreshData computes them anew and raises NewDataReceived.
    /// </summary>
    public interface IWellbeingDataService
    {
        event EventHandler<NewDataReceivedEventArgs> NewDataReceived;

        Task RefreshData();
    }
}
