using System.Collections.Generic;

namespace Foundation.Core.BusinessLayer.MetaInformation
{
    /// <summary>
    /// Holds the components that announced themselves at start.
    /// </summary>
    public interface IMetaInformationManager
    {
        void RegisterInformation(MetaInformationData metaInformationData);

        IList<MetaInformationData> GetRegisteredInformation();
    }
}
