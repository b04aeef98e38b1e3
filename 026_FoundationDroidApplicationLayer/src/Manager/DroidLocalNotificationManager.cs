/*
 * Shows and clears local Android notifications. Scheduling builds an intent back to the current
 * activity that carries the title, body, type and a JSON payload. It wraps that intent in a
 * PendingIntent and posts the notification at once under a fixed id. On Android 8.0 and later it
 * first registers a high-importance channel. Both public methods catch every exception, log it and
 * return its message through responseMessage instead of throwing. The notification manager fetched
 * while posting is kept in a field and reused when clearing.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Media;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Foundation.Core.BusinessLayer.Configuration;
using Foundation.Core.BusinessLayer.Logger;
using Foundation.Core.BusinessLayer.Manager;
using Foundation.Core.BusinessLayer.Utilities;
using Org.Json;
using AndroidX.Core.App;
using Application = Android.App.Application;
using Context = Android.Content.Context;
using NotificationManager = Android.App.NotificationManager;
using Uri = Android.Net.Uri;

namespace Foundation.Droid.ApplicationLayer.Manager
{
    public class DroidLocalNotificationManager : ILocalNotificationManager
    {
        public const string NotificationIntentAction = "Notification";
        public const string NotificationIntentTitleExtra = "Title";
        public const string NotificationIntentMessageExtra = "Message";
        public const string NotificationType = "type";
        public const string NotificationPayload = "payload";

        private const string ChannelId = "com.brivivia.rta";
        private const string ChannelName = "Channel One";
        private NotificationManager _notificationManager;

        public void ScheduleLocalNotification(LocalNotificationArgs args, out string responseMessage)
        {
            try
            {
                CreateNotification(args);
                responseMessage = "Notification sent!";
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
                responseMessage = ex.Message;
            }
        }

        /// <summary>
        /// Before any notification has been scheduled, the manager is fetched from the current
        /// activity context here.
        /// </summary>
        public void ClearAllNotifications(out string responseMessage)
        {
            try
            {
                (_notificationManager ?? (NotificationManager)AppData.ActivityContext.GetSystemService(Context.NotificationService)).CancelAll();
                responseMessage = "Notification cleared!";
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
                responseMessage = ex.Message;
            }
        }

        private void CreateNotification(LocalNotificationArgs args)
        {
            Context context = AppData.ApplicationContext;

            var intent = new Intent(context, AppData.ActivityContext.Class);
            // ClearTop with SingleTop lets a tap reach a running instance of the activity rather
            // than stacking a new copy.
            intent.SetFlags(ActivityFlags.ClearTop | ActivityFlags.SingleTop);
            intent.PutExtra(NotificationIntentTitleExtra, args.Title);
            intent.PutExtra(NotificationIntentMessageExtra, args.BodyText);
            intent.PutExtra(NotificationType, args.Type.ToString());
            IDictionary<string, string> payload = args.Payload;
            JSONObject payloaload = new JSONObject();
            // Each payload entry is copied into the JSON object, and an entry that Put rejects is
            // logged and skipped so the rest still go through. An empty dictionary gives "{}", and
            // a null Payload throws and comes back through responseMessage.
            foreach (string key in payload.Keys)
            {
                try
                {
                    payloaload.Put(key, payload[key]);
                }
                catch (JSONException e)
                {
                    Log.Exception(e);
                }
            }

            intent.PutExtra(NotificationPayload, payloaload.ToString());
            intent.SetAction(NotificationIntentAction);
            // The same request code 0 with UpdateCurrent reuses one pending intent and overwrites
            // its extras with this call's values.
            PendingIntent pendingIntent = PendingIntent.GetActivity(context, 0, intent, PendingIntentFlags.UpdateCurrent | PendingIntentFlags.Immutable);
            var builder = new NotificationCompat.Builder(AppData.ActivityContext);
            // SetWhen only sets the timestamp shown on the notification, since TimeInterval does
            // not delay posting. Alert-once is on unless the notification repeats.
            builder.SetContentTitle(args.Title)
                .SetContentText(args.BodyText)
                .SetAutoCancel(true)
                .SetSound(RingtoneManager.GetDefaultUri(RingtoneType.Notification))
                .SetContentIntent(pendingIntent)
                .SetWhen((long)args.TimeInterval)
                .SetOnlyAlertOnce(!args.IsRepeating)
                .SetPriority((int)NotificationPriority.High)
                .SetSmallIcon(AppData.AppIcon)
                .SetStyle(new NotificationCompat.BigTextStyle().BigText(args.BodyText));

            _notificationManager = (NotificationManager)AppData.ActivityContext.GetSystemService(Context.NotificationService);
            // Channels exist only from API 26, where the builder must name one. Creating the same
            // channel id again on later calls leaves the existing channel in place.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
            {
                var channel = new NotificationChannel(ChannelId, ChannelName, NotificationImportance.High);
                channel.EnableLights(true);
                channel.LightColor = (int)Color.LightBlue;
                channel.EnableLights(true);
                // The pattern alternates wait and vibrate durations in milliseconds, starting with
                // a 100 ms wait.
                channel.SetVibrationPattern(new long[]
                {
                    100, 200, 300, 400, 500, 400, 300, 200, 400
                });
                builder.SetChannelId(ChannelId);
                _notificationManager.CreateNotificationChannel(channel);
            }

            // With the fixed id 1, each new notification replaces the one already shown instead of
            // adding another.
            _notificationManager.Notify(1, builder.Build());
        }
    }
}
