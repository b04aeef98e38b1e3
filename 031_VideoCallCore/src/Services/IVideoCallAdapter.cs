using System;
using System.Threading.Tasks;
using BleWrapper.Core.Contracts;
using VideoCall.Core.Models;

namespace VideoCall.Core.Services
{
    /// <summary>
    /// What the video call needs from the app around it; the app implements it.
    /// </summary>
    public interface IVideoCallAdapter
    {
        event Action OnBleHearingSystemCreated;

        Task<HcpDetails> GetHcpDetailsAsync();
        Task<string> GetAuthTokenAsync();
        string GetVideoCallBaseUrl();
        VideoCallBleModel GetVideoCallBleModel();
        IBleHearingSystem GetBleHearingSystem();
        void RegisterBleSystemConnectionChanges();
        void UnRegisterBleSystemConnectionChanges();
        void ShowDialogBox(string title, string message, string accept, string cancel, Action acceptCallback);
        string GetLocalizedString(string key);
    }
}
