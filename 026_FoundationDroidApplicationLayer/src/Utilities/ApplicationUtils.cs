/*
 * Reports OS and device details from Android Build values. It reads the app's version name from
 * the package manager through the context held in AppData.ApplicationContext. Both version methods
 * return an empty string when the version name is null or empty.
 */
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Foundation.Core.BusinessLayer.Configuration;
using Foundation.Core.BusinessLayer.Utilities;

namespace Foundation.Droid.ApplicationLayer.Utilities
{
    public class ApplicationUtils : ApplicationUtilsBase
    {
        public override string GetOsName()
        {
            return "Android";
        }

        public override string GetOsVersion()
        {
            return Build.VERSION.Release!;
        }

        public override string GetDeviceName()
        {
            // The result is the manufacturer and the model joined by a single space.
            return $"{Build.Manufacturer} {Build.Model}";
        }

        public override string GetAppMajorMinorPatchVersion()
        {
            // AppData.ApplicationContext must already hold an Android Context, or this cast fails.
            var currentContext = (Context) AppData.ApplicationContext;
            var appVersion = currentContext.PackageManager!.GetPackageInfo(currentContext.PackageName!, 0).VersionName;

            var appMajorMinorPatchVersion = appVersion;
            if (string.IsNullOrEmpty(appVersion))
            {
                appMajorMinorPatchVersion = string.Empty;
            }
            else if (appVersion.Contains("."))
            {
                var splitVersionParts = appVersion.Split('.');
                if (splitVersionParts.Length >= 3)
                {
                    var major = splitVersionParts[0];
                    var minor = splitVersionParts[1];
                    var patch = splitVersionParts[2];
                    appMajorMinorPatchVersion = $"{major}.{minor}.{patch}";
                }
            }

            return appMajorMinorPatchVersion!;
        }

        public override string GetAppVersion()
        {
            // Unlike GetAppMajorMinorPatchVersion, the version name is returned without trimming
            // any parts.
            var currentContext = (Context) AppData.ApplicationContext;
            var appVersionName = currentContext.PackageManager!.GetPackageInfo(currentContext.PackageName!, 0).VersionName;

            if (string.IsNullOrEmpty(appVersionName))
            {
                return string.Empty;
            }

            return appVersionName;
        }
    }
}
