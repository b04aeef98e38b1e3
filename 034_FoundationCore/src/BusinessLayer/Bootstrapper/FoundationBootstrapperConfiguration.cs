using Foundation.Core.BusinessLayer.Configuration;

namespace Foundation.Core.BusinessLayer.Bootstrapper
{
    /// <summary>
    /// Settings the program hands to the Foundation layer at start.
    /// </summary>
    public class FoundationBootstrapperConfiguration
    {
        public OperatingSystem OperatingSystem { get; set; }
    }
}
