using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.Models;

namespace Foundation.Core.Internals.Parser
{
    public interface IInternalBrandParser
    {
        Brand FromPlatformCompanyCode(Platform platform, byte companyCode, BrandInformationSource informationSource);
    }
}
