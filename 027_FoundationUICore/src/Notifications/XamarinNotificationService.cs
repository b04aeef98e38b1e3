/*
 * Keeps one notification attached to whichever view model the navigation service reports as
 * current, moving it onto each newly shown view model and clearing it on dismissal.
 * EnqueueNotification hands a notification to the current view model and records it in
 * _currentlyShownNotificationArgs. OnCurrentViewModelChanged later copies that record, or null,
 * onto the new view model, and the dismiss methods clear the view model's slot. Enqueueing,
 * view-model changes and DismissCurrentNotification run under _lockObject. The ...Async variants
 * only move the same work onto a thread-pool task, so callers get no completion signal, and
 * failures are logged rather than thrown.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Foundation.Core.BusinessLayer.Logger;
using Foundation.Core.Ui.MVVM;
using Foundation.Core.Ui.Navigation;

namespace FoundationUI.Core.Notifications
{
    public class XamarinNotificationService : INotificationService
    {
        private readonly INavigationService<PropertyChangedHandlerBase> _navigationService;
        /// <summary>
        /// The notification last handed to a view model, or null when none is recorded; a
        /// view-model change reads it to carry the notification across navigation.
        /// </summary>
        private EnqueueNotificationArgs _currentlyShownNotificationArgs;
        /// <summary>
        /// Serialises enqueueing, view-model changes and DismissCurrentNotification so the record
        /// and the view model's slot are updated together.
        /// </summary>
        private readonly object _lockObject = new object();

        public XamarinNotificationService(INavigationService<PropertyChangedHandlerBase> navigationService)
        {
            _navigationService = navigationService;
            _navigationService.OnCurrentViewModelChanged += OnCurrentViewModelChanged;
        }

        private void OnCurrentViewModelChanged(object sender, PropertyChangedHandlerBase currentViewModel)
        {
            // Runs off the caller's thread and under the lock, so a view-model change waits for
            // any enqueue or current dismissal already in progress.
            Task.Run(() =>
            {
                try
                {
                    Monitor.Enter(_lockObject);
                    HandleCurrentViewModelChanged(currentViewModel);
                }
                catch(Exception e)
                {
                    Log.Exception(e);
                }
                finally
                {
                    Monitor.Exit(_lockObject);
                }
            });
        }

        private void HandleCurrentViewModelChanged(PropertyChangedHandlerBase currentViewModel)
        {
            // View models without INotificationSupport are skipped and receive nothing.
            if(!(currentViewModel is INotificationSupport viewModelWithNotificationSupport))
            {
                return;
            }

            // May be null, which empties any notification the new view model still held.
            var notificationArgs = GetCurrentNotificationArgs();
            SetNotificationInViewModel(notificationArgs, viewModelWithNotificationSupport);
        }

        private EnqueueNotificationArgs GetCurrentNotificationArgs()
        {
            return _currentlyShownNotificationArgs;
        }

        public void EnqueueNotificationAsync(EnqueueNotificationArgs notificationArgs)
        {
            Task.Run(() =>
            {
                EnqueueNotification(notificationArgs);
            });
        }

        public EnqueueNotificationArgs GetEnqueuedNotificationArgs()
        {
            return _currentlyShownNotificationArgs;
        }

        public void EnqueueNotification(EnqueueNotificationArgs notificationArgs)
        {
            try
            {
                Monitor.Enter(_lockObject);
                // The close callback is registered before showing, so closing this notification
                // later clears whatever notification is recorded as current at that moment.
                notificationArgs.OnNotificationClosed(OnCurrentNotificationClosed);
                HandleNotificationHasToAppearImmediately(notificationArgs);
            }
            catch(Exception e)
            {
                Log.Exception(e);
            }
            finally
            {
                Monitor.Exit(_lockObject);
            }
        }

        private void HandleNotificationHasToAppearImmediately(EnqueueNotificationArgs notificationArgs)
        {
            // With no current view model the args are neither shown nor recorded, so a later
            // navigation will not bring them up.
            if(!TryGetCurrentViewModelWithNotificationSupport(out var viewModelWithNotificationSupport))
            {
                return;
            }

            var notificationViewModel = notificationArgs.NotificationViewModel;
            SetNotificationViewModel(viewModelWithNotificationSupport, notificationViewModel);

            // Recorded only after the view model received it, and overwrites any earlier record.
            _currentlyShownNotificationArgs = notificationArgs;
        }
        
        private void SetNotificationInViewModel(EnqueueNotificationArgs notificationArgs,
                                                INotificationSupport viewModelWithNotificationSupport)
        {
            try
            {
                var notificationViewModel = notificationArgs ?. NotificationViewModel;
                SetNotificationViewModel(viewModelWithNotificationSupport, notificationViewModel);
            }
            catch(Exception e)
            {
                Log.Exception(e);
            }
        }

        private void SetNotificationViewModel(INotificationSupport viewModelWithNotificationSupport,
                                              NotificationViewModel notificationViewModel)
        {
            if(viewModelWithNotificationSupport is null)
            {
                return;
            }

            viewModelWithNotificationSupport.NotificationViewModel = notificationViewModel;
        }

        private bool TryGetCurrentViewModelWithNotificationSupport(
                out INotificationSupport viewModelWithNotificationSupport)
        {
            var maybeCurrentViewModel = _navigationService.GetCurrentViewModelMaybe();

            if(!maybeCurrentViewModel)
            {
                viewModelWithNotificationSupport = null;
                return false;
            }

            var currentViewModel = maybeCurrentViewModel.Object;
            // Returns true whenever a current view model exists, even one lacking
            // INotificationSupport; the out value is then null, and SetNotificationViewModel
            // ignores a null target.
            viewModelWithNotificationSupport = currentViewModel as INotificationSupport;
            return true;
        }

        private void OnCurrentNotificationClosed(NotificationShownCallbackArgs callbackArgs)
        {
            DismissCurrentNotification();
        }

        public void DismissCurrentNotificationAsync()
        {
            HandleCloseCurrentNotificationAsync();
        }

        /// <summary>
        /// Marks the given args invalid and empties the current view model's slot, whichever
        /// notification that slot shows; _currentlyShownNotificationArgs is left untouched here.
        /// </summary>
        public void DismissNotification(EnqueueNotificationArgs notificationToDismiss)
        {
            if (notificationToDismiss == null)
            {
                Log.Error("Cannot dismiss, notification is null");
                return;
            }
            
            notificationToDismiss.IsValid = false;
            
            if (!TryGetCurrentViewModelWithNotificationSupport(out var viewModelWithNotificationSupport))
            {
                return;
            }
            
            SetNotificationViewModel(viewModelWithNotificationSupport, null);
        }

        private void HandleCloseCurrentNotificationAsync()
        {
            Task.Run(() =>
            {
                DismissCurrentNotification();
            });
        }

        public void DismissCurrentNotification()
        {
            try
            {
                Monitor.Enter(_lockObject);
                RemoveCurrentNotification();
            }
            catch(Exception e)
            {
                Log.Exception(e);
            }
            finally
            {
                Monitor.Exit(_lockObject);
            }
        }
        
        private void RemoveCurrentNotification()
        {
            try
            {
                // Cleared first, so the record is reset even when no view model is current or the
                // view-model update throws.
                _currentlyShownNotificationArgs = null;

                if(!TryGetCurrentViewModelWithNotificationSupport(out var viewModelWithNotificationSupport))
                {
                    return;
                }

                SetNotificationViewModel(viewModelWithNotificationSupport, null);
            }
            catch(Exception e)
            {
                Log.Exception(e);
                Log.Error("It seems like a popup was not dismissed correctly");
            }
        }
    }
}
