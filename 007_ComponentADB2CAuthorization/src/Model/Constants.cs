/*
 * Builds brand-specific view paths for this component's pages. The brand name is resolved through
 * the static StartUp.ServiceProvider on first use and then cached for the process, so
 * StartUp.Configure must have run before any path property is read.
 */
using Microsoft.Extensions.DependencyInjection;

namespace Component.ADB2CAuthorization.Model
{
    public static class Constants
    {
        private static string _brandName;

        public static string BrandName
        {
            get
            {
                if (_brandName == null)
                {
                    _brandName = StartUp.ServiceProvider.GetService<IActiveBrandIdentifierProvider>().GetActiveBrand().ToString();
                }

                return _brandName;
            }
        }

        private static string CreateViewPath(string viewPathEnd)
        {
            // For example, brand "X" with "introduction" gives
            // Component.ADB2CAuthorization/view/X/introduction.
            return $"Component.ADB2CAuthorization/view/{BrandName}/{viewPathEnd}";
        }

        public static string IntroductionPageViewPath => CreateViewPath("introduction");

        public static string NoInternetPageViewPath => CreateViewPath("nointernet");

        public const string DialogAndPopupViewPath = "Component.ADB2CAuthorization/view/dialogue";
    }
}
