using System;
using Component.Contracts.Models;

namespace Component.Contracts
{
    public interface IApplicationLifecycle
    {
        event EventHandler<LifecycleState> LifecycleStateChanged;
    }
}
