using System;

namespace Component.Contracts.Models
{
    public class FeatureStatusChangedEventArgs : EventArgs
    {
        public FeatureStatusChangedEventArgs(FeatureStatus status)
        {
            Status = status;
        }

        public FeatureStatus Status { get; }
    }
}
