using System;
using Component.Contracts.Models;

namespace Component.Contracts
{
    public interface IHearingSystemFeature
    {
        FeatureStatus Status { get; }

        event EventHandler<FeatureStatusChangedEventArgs> StatusChanged;
    }
}
