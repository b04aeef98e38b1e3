using System;
using System.Threading.Tasks;
using BleWrapper.Core.Contracts;
using Component.ADB2CAuthorization.Forms;
using Component.ADB2CAuthorization.Forms.Services;
using Component.Contracts;
using VideoCall.Core.Models;
using VideoCall.Core.Services;
using Xamarin.Forms;

namespace HearingApp.Services
{
    /// <summary>
    /// What the video call asks of the program: the signed-in user's token, the backend address,
    /// the selected hearing system, dialogs and texts.
    /// </summary>
    public class VideoCallAdapter : IVideoCallAdapter
    {
        private readonly IAuthorizationService _authorizationService;
        private readonly IUIContextProvider _uiContextProvider;
        private readonly IBleWrapper _bleWrapper;
        private readonly ILocalizationService _localizationService;

        public VideoCallAdapter(IAuthorizationService authorizationService, IUIContextProvider uiContextProvider,
            IBleWrapper bleWrapper, ILocalizationService localizationService)
        {
            _authorizationService = authorizationService;
            _uiContextProvider = uiContextProvider;
            _bleWrapper = bleWrapper;
            _localizationService = localizationService;
        }

        public event Action OnBleHearingSystemCreated;

        public Task<HcpDetails> GetHcpDetailsAsync() => Task.FromResult(new HcpDetails { Name = string.Empty });

        public Task<string> GetAuthTokenAsync() => _authorizationService.GetAccessTokenSilently(_uiContextProvider);

        public string GetVideoCallBaseUrl() => AppSettings.BackendUrl ?? Component.PairingIdSync.Config.ProductionBaseUrl;

        public VideoCallBleModel GetVideoCallBleModel()
        {
            var hearingSystem = _bleWrapper.SelectedHearingSystem;
            if (hearingSystem == null)
            {
                return new VideoCallBleModel { PairingType = PairingType.None, SideType = SideType.Both };
            }

            return new VideoCallBleModel
            {
                PairingType = PairingType.TelecareBle,
                SideType = hearingSystem.IsBinaural() ? SideType.Both : hearingSystem.HasLeft() ? SideType.Left : SideType.Right
            };
        }

        public IBleHearingSystem GetBleHearingSystem() => _bleWrapper.SelectedHearingSystem;

        public void RegisterBleSystemConnectionChanges() => _bleWrapper.SelectedHearingSystemChanged += OnSelectedHearingSystemChanged;

        public void UnRegisterBleSystemConnectionChanges() => _bleWrapper.SelectedHearingSystemChanged -= OnSelectedHearingSystemChanged;

        private void OnSelectedHearingSystemChanged(object sender, EventArgs args)
        {
            if (_bleWrapper.SelectedHearingSystem != null)
            {
                OnBleHearingSystemCreated?.Invoke();
            }
        }

        public void ShowDialogBox(string title, string message, string accept, string cancel, Action acceptCallback)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                var page = Application.Current.MainPage;
                var accepted = string.IsNullOrEmpty(cancel)
                    ? await page.DisplayAlert(title, message, accept).ContinueWith(t => true)
                    : await page.DisplayAlert(title, message, accept, cancel);
                if (accepted)
                {
                    acceptCallback?.Invoke();
                }
            });
        }

        public string GetLocalizedString(string key) => _localizationService.GetLocalizedString(key);
    }
}
