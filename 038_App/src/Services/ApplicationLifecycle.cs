using System;
using Component.Contracts;
using Component.Contracts.Models;

namespace HearingApp.Services
{
    /// <summary>The app's start, sleep and resume, as App reports them.</summary>
    public class ApplicationLifecycle : IApplicationLifecycle
    {
        public event EventHandler<LifecycleState> LifecycleStateChanged;

        public void Change(LifecycleState state)
        {
            LifecycleStateChanged?.Invoke(this, state);
        }
    }
}
