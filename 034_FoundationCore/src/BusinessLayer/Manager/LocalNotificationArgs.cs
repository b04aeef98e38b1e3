using System.Collections.Generic;

namespace Foundation.Core.BusinessLayer.Manager
{
    public class LocalNotificationArgs
    {
        public string Identifier { get; set; }

        public string Title { get; set; }

        public string BodyText { get; set; }

        public double TimeInterval { get; set; }

        public int BadgeCount { get; set; }

        public bool IsRepeating { get; set; }

        public PushNotificationType Type { get; set; }

        public IDictionary<string, string> Payload { get; set; }
    }
}
