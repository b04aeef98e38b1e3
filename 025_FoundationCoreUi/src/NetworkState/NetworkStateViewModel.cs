/*
 * Exposes the connectivity manager to a diagnostics page through four commands. Two of them read
 * the current connection state and internet reachability into bindable properties. The other two
 * subscribe or unsubscribe a handler that updates the state property whenever the manager reports
 * a change. Nothing is read at construction, so the properties stay at their defaults until a
 * command runs or a change arrives.
 */
using Foundation.Core.BusinessLayer.HttpManager;
using Foundation.Core.BusinessLayer.Logger;
using Foundation.Core.BusinessLayer.Manager;
using System.Windows.Input;
using Foundation.Core.Ui.MVVM;

namespace Foundation.Core.Ui.NetworkState
{
    public class NetworkStateViewModel : PropertyChangedHandlerBase
    {
        private readonly IConnectivityManager _connectivityManager;
        private bool _isInternetConnected;
        private ConnectivityState _currentInternetConnectivity;
        public ICommand CurrentConnectivityCommand { get; set; }
        public ICommand IsInternetConnectedCommand { get; set; }
        public ICommand RegisterForChangesCommand { get; set; }
        public ICommand UnregisterForChangesCommand { get; set; }

        public ConnectivityState CurrentInternetConnectivity
        {
            get { return _currentInternetConnectivity; }
            set { SetValue(ref _currentInternetConnectivity, value); }
        }

        public bool IsInternetConnected
        {
            get { return _isInternetConnected; }
            set { SetValue(ref _isInternetConnected, value); }
        }

        public NetworkStateViewModel(ICommandFactoryService commandFactoryService, IConnectivityManager connectivityManager)
        {
            _connectivityManager = connectivityManager;
            // Commands are created once here, and each wraps a private method through the command
            // factory service.
            CreateCommands(commandFactoryService);
        }

        private void CreateCommands(ICommandFactoryService commandFactoryService)
        {
            CurrentConnectivityCommand = commandFactoryService.Create(GetCurrentConnectivity);
            IsInternetConnectedCommand = commandFactoryService.Create(GetIsInternetConnected);
            RegisterForChangesCommand = commandFactoryService.Create(RegisterForChanges);
            UnregisterForChangesCommand = commandFactoryService.Create(UnregisterForChanges);
        }

        private void GetCurrentConnectivity()
        {
            CurrentInternetConnectivity = _connectivityManager.CurrentConnectionState;
        }

        private void GetIsInternetConnected()
        {
            IsInternetConnected = _connectivityManager.IsInternetConnected();
        }

        private void RegisterForChanges()
        {
            // Register and Unregister pass the same method group on the same instance, so the two
            // delegates compare equal and the unregister call can match this registration.
            _connectivityManager.RegisterForStateChange(OnConnectionStateChanged);
        }

        private void UnregisterForChanges()
        {
            _connectivityManager.UnregisterFromStateChange(OnConnectionStateChanged);
        }

        /// <summary>
        /// Logs the new state and stores it in the same property that CurrentConnectivityCommand
        /// sets.
        /// </summary>
        private void OnConnectionStateChanged(ConnectivityState connectivityState)
        {
            Log.Message($"ConnectionState has changed to: {connectivityState}");
            CurrentInternetConnectivity = connectivityState;
        }
    }
}
