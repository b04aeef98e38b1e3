using System;
using Foundation.Core.BusinessLayer.Locator;

namespace Foundation.Core.BusinessLayer.Bootstrapper
{
    /// <summary>
    /// Base of the platform bootstrappers (the older way into the Foundation layer).
    /// </summary>
    public abstract class FoundationBootstrapperBase
    {
        public FoundationBootstrapperConfiguration Configuration { get; private set; }

        public abstract void RegisterFoundationClasses(ILocator locator);

        public abstract void RegisterFoundationClasses(IBasicServiceCollection serviceCollection, IBasicLocator locator);

        public virtual void InitializeFoundationLayer(FoundationBootstrapperConfiguration configuration)
        {
            Configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
        }
    }
}
