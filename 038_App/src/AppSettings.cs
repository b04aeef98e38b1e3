using System;
using Component.ADB2CAuthorization.Model;

namespace HearingApp
{
    /// <summary>
    /// The program's settings, read from the environment at start: HEARINGAPP_BRAND (Vibe or
    /// NorriVio), HEARINGAPP_BACKEND_URL (the backend's base address; unset keeps the
    /// addresses the components name), HEARINGAPP_STAGING_BACKEND_URL (the staging backend's
    /// alone; unset, staging follows HEARINGAPP_BACKEND_URL) and HEARINGAPP_APPCENTER_SECRET
    /// (App Center's app secret; unset leaves App Center unstarted).
    /// </summary>
    public static class AppSettings
    {
        public static BrandIdentifier Brand =>
            Enum.TryParse(Environment.GetEnvironmentVariable("HEARINGAPP_BRAND"), true, out BrandIdentifier brand) ? brand : BrandIdentifier.Vibe;

        public static string BackendUrl => Environment.GetEnvironmentVariable("HEARINGAPP_BACKEND_URL");

        public static string StagingBackendUrl => Environment.GetEnvironmentVariable("HEARINGAPP_STAGING_BACKEND_URL");

        public static string AppCenterSecret => Environment.GetEnvironmentVariable("HEARINGAPP_APPCENTER_SECRET");
    }
}
