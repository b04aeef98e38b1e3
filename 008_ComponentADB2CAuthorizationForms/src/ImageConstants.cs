/*
 * Builds embedded-resource URIs for brand-specific SVG images. The folder is chosen from the
 * active brand, which is resolved through Startup.ServiceProvider. The brand name and the assembly
 * name are both cached after first use.
 */
using Microsoft.Extensions.DependencyInjection;

namespace Component.ADB2CAuthorization.Forms
{
    public static class ImageConstants
    {
        private static string _assemblyName;
        private static string _brandName;

        public static string BrandName
        {
            get
            {
                // Startup.Configure must run first, or ServiceProvider is null and this throws.
                // Once cached, the brand never changes for the process.
                if (_brandName == null)
                {
                    _brandName = Startup.ServiceProvider.GetService<IActiveBrandIdentifierProvider>().GetActiveBrand().ToString();
                }
                return _brandName;
            }
        }

        private static string GetImagePath(string name)
        {
            if (_assemblyName == null)
            {
                _assemblyName = typeof(ImageConstants).Assembly.FullName;
            }
            return "resource://Component.ADB2CAuthorization.Forms.Images." + BrandName + "." + name + "?assembly=" + _assemblyName;
        }

        public static string SignUp => GetImagePath("SignUp.svg");

        public static string Logo => GetImagePath("Logo.svg");

        public static string NoInternet => GetImagePath("NoInternet.svg");
    }
}
