namespace Foundation.Core.BusinessLayer.MetaInformation
{
    /// <summary>
    /// Holds what the platform layer found out about the OS the app runs on.
    /// </summary>
    public interface IEnvironmentInfoProvider
    {
        IEnvironmentInfo EnvironmentInformation { get; set; }
    }
}
