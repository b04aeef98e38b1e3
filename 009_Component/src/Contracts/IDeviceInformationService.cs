namespace Component.Contracts
{
    /// <summary>
    /// Facts about the phone's screen.
    /// </summary>
    public interface IDeviceInformationService
    {
        bool IsSmallDevice();

        double GetDeviceMainDisplayDensity();
    }
}
