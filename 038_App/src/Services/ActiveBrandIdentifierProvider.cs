using Component.ADB2CAuthorization;
using Component.ADB2CAuthorization.Model;

namespace HearingApp.Services
{
    /// <summary>The brand the app runs as, from the app's settings.</summary>
    public class ActiveBrandIdentifierProvider : IActiveBrandIdentifierProvider
    {
        public BrandIdentifier GetActiveBrand() => AppSettings.Brand;
    }
}
