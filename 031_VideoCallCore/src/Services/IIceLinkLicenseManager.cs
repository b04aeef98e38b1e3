namespace VideoCall.Core.Services
{
    public interface IIceLinkLicenseManager
    {
        bool IsLicenseValid { get; }
        void ValidateLicense();
    }
}
