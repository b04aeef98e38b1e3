using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.Models;

namespace Foundation.Core.Internals.Parser
{
    /// <summary>
    /// Names the brand after the platform and the company code the hearing aid carries; no table
    /// of company names ships with the app.
    /// </summary>
    public class InternalBrandParser : IInternalBrandParser
    {
        public Brand FromPlatformCompanyCode(Platform platform, byte companyCode, BrandInformationSource informationSource)
        {
            return new Brand($"{platform} {companyCode}");
        }
    }
}
