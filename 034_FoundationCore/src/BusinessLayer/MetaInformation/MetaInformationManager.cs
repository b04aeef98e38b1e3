using System.Collections.Generic;

namespace Foundation.Core.BusinessLayer.MetaInformation
{
    public class MetaInformationManager : IMetaInformationManager
    {
        private readonly object _lock = new object();
        private readonly List<MetaInformationData> _information = new List<MetaInformationData>();

        public void RegisterInformation(MetaInformationData metaInformationData)
        {
            lock (_lock)
            {
                _information.Add(metaInformationData);
            }
        }

        public IList<MetaInformationData> GetRegisteredInformation()
        {
            lock (_lock)
            {
                return new List<MetaInformationData>(_information);
            }
        }
    }
}
