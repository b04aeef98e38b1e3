namespace Foundation.Core.BusinessLayer.Utilities
{
    /// <summary>
    /// What the platform tells about the device, the OS and the app.
    /// </summary>
    public abstract class ApplicationUtilsBase
    {
        public abstract string GetOsName();

        public abstract string GetOsVersion();

        public abstract string GetDeviceName();

        public abstract string GetAppMajorMinorPatchVersion();

        public abstract string GetAppVersion();
    }
}
