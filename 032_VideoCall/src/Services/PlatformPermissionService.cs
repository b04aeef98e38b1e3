/*
 * Opens the system's application details settings page for this app, so the user can grant
 * permissions there. The page is started for a result using request code 51, which lets the
 * activity recognise the return in its result handler.
 */
using Android.Content;
using Android.Net;
using Foundation.Core.BusinessLayer.Configuration;
using VideoCall.Core.Services;

namespace VideoCall.Services
{
    public class PlatformPermissionService : IPlatformPermissionService
    {
        public int GoToSettingsRequestCode => 51;

        public void GoToPlatformPermmsionSettings()
        {
            Intent myAppSettingsIntent = new Intent();
            myAppSettingsIntent.SetAction(Android.Provider.Settings.ActionApplicationDetailsSettings);
            Context context = AppData.ActivityContext;
            string packageName = context.PackageName;
            // This builds a URI of the form package:<package name>, which selects this app's
            // settings page.
            Uri uri = Android.Net.Uri.FromParts("package", packageName, null);
            myAppSettingsIntent.SetData(uri);
            ((Android.App.Activity)AppData.ActivityContext).RunOnUiThread(() => { AppData.ActivityContext.StartActivityForResult(myAppSettingsIntent, GoToSettingsRequestCode); });
        }
    }
}
