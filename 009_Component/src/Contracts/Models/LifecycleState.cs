namespace Component.Contracts.Models
{
    /// <summary>
    /// The application's lifecycle: started (Active), sent to the background (Sleeping), back in
    /// the foreground (Resuming).
    /// </summary>
    public enum LifecycleState
    {
        Active,
        Sleeping,
        Resuming
    }
}
