/*
 * Reports which brand is active, as a BrandIdentifier value.
 */
using Component.ADB2CAuthorization.Model;

namespace Component.ADB2CAuthorization
{
    public interface IActiveBrandIdentifierProvider
    {
        BrandIdentifier GetActiveBrand();
    }
}
