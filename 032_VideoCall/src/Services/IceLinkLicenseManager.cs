/*
 * Reads an IceLink license key from an embedded resource and installs it as the library's current
 * license. IsLicenseValid then reports the library's global license state, not anything stored in
 * this class.
 */
using FM.IceLink;
using System.Reflection;
using VideoCall.Core.Services;

namespace VideoCall.Services
{
    public class IceLinkLicenseManager : IIceLinkLicenseManager
    {
        private readonly IFileService _fileService;
        private readonly IVideoCallLogger _videoCallLogger;

        public bool IsLicenseValid => License.Current.IsValid;

        public IceLinkLicenseManager(IFileService fileService, IVideoCallLogger videoCallLogger)
        {
            _fileService = fileService;
            _videoCallLogger = videoCallLogger;
        }

        public void ValidateLicense()
        {
            try
            {
                var license = GetLicense();
                // A null or empty key leaves the license unset and logs nothing, so IsLicenseValid
                // stays false.
                if (string.IsNullOrEmpty(license))
                {
                    return;
                }

                License.SetKey(license);
            }
            catch (System.Exception ex)
            {
                _videoCallLogger.Error($"Invalid IceLink License Key, Please check your license key");
                _videoCallLogger.Exception(ex, "Exception occurred");
            }
        }

        private string GetLicense()
        {
            const string ICELINK_KEY_PATH = "VideoCall.Droid.IceLink.icelink.key";
            var assembly = typeof(IceLinkLicenseManager).GetTypeInfo().Assembly;
            // The resource is looked up in the assembly that contains this class.
            return _fileService.ReadFile(ICELINK_KEY_PATH, assembly);
        }
    }
}
