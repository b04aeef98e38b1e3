/*
 * Debug screen that schedules a local video call notification from values the user enters, and
 * that can also clear all notifications. Each command calls the local notification manager and
 * writes the manager's response text to Message on the UI thread so the view can show it. The
 * payload dictionary is a single field reused across triggers, and SetUpPayload refreshes its
 * three entries before each schedule call.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Foundation.Core.BusinessLayer.Manager;
using Foundation.Core.BusinessLayer.Utilities;
using Foundation.Core.Ui.MVVM;

namespace VideoCall.Ui.ViewModels
{
    public class PushNotificationDebugViewModel : PropertyChangedHandlerBase
    {
        /// <summary>
        /// nameof yields the identifier text itself, so the payload keys are exactly "sessionID",
        /// "callType" and "callerName".
        /// </summary>
        private const string sessionID = nameof(sessionID);
        private const string callType = nameof(callType);
        private const string callerName = nameof(callerName);

        private readonly ICommandFactoryService _commandFactoryService;
        private readonly ILocalNotificationManager _localNotificationManager;
        private readonly IUiThreadProvider _uiThreadProvider;

        /// <summary>
        /// Unlike Message, these input properties raise no change notification; their values are
        /// only read when a push is triggered.
        /// </summary>
        public string SessionId { get; set; }
        public string CallType { get; set; }
        public string CallerName { get; set; }
        public string Title { get; set; }
        public string BodyText { get; set; }
        public double TimeInterval { get; set; }
        private string _message;
        public string Message
        {
            get => _message;
            set => SetValue(ref _message, value);
        }

        public ICommand TriggerPushCommand { get; set; }
        public ICommand ClearNotificationsCommand { get; set; }

        private readonly IDictionary<string, string> _notificationPayload = new Dictionary<string, string>();

        public PushNotificationDebugViewModel(ICommandFactoryService commandFactoryService, ILocalNotificationManager localNotificationManager,
                    IUiThreadProvider uithreadExecutionService)
        {
            _commandFactoryService = commandFactoryService;
            _localNotificationManager = localNotificationManager;
            _uiThreadProvider = uithreadExecutionService;
            InitializeCommands();
        }

        private void InitializeCommands()
        {
            TriggerPushCommand = _commandFactoryService.Create(OnTriggerPushClicked);
            ClearNotificationsCommand = _commandFactoryService.Create(OnClearNotificationsClicked);
        }

        private void OnTriggerPushClicked()
        {
            SetUpPayload();
            var localNotificationArgs = new LocalNotificationArgs()
            {
                Identifier = Guid.NewGuid().ToString(),
                Title = Title,
                BodyText = BodyText,
                TimeInterval = TimeInterval,
                BadgeCount = 1,
                IsRepeating = false,
                Type = PushNotificationType.VideoCall,
                Payload = _notificationPayload,
            };

            _localNotificationManager.ScheduleLocalNotification(localNotificationArgs, out string response);

            // Message raises a property change, so the assignment is marshaled to the UI thread.
            _uiThreadProvider.ExecuteOnUiThread(() => Message = response);
        }

        private void OnClearNotificationsClicked()
        {
            _localNotificationManager.ClearAllNotifications(out string response);
            _uiThreadProvider.ExecuteOnUiThread(() => Message = response);
        }

        private void SetUpPayload()
        {
            // Only null falls back to the fixed default; an empty string entered by the user is
            // sent as it is.
            if (SessionId != null)
                AddKeyAndValueToDictionary(sessionID, SessionId);
            else
                AddKeyAndValueToDictionary(sessionID, "12345");

            if (CallType != null)
                AddKeyAndValueToDictionary(callType, CallType);
            else
                AddKeyAndValueToDictionary(callType, "VIDEO");

            if (CallerName != null)
                AddKeyAndValueToDictionary(callerName, CallerName);
            else
                AddKeyAndValueToDictionary(callerName, "Test HCP");
        }

        private void AddKeyAndValueToDictionary(string key, string value)
        {
            // Removing the key first turns the write into an overwrite, since Dictionary.Add
            // throws when the key is still present from an earlier trigger.
            _notificationPayload.Remove(key);
            _notificationPayload.Add(key, value);
        }
    }
}
