namespace Foundation.Core.BusinessLayer.Manager
{
    public enum ConnectivityState
    {
        NotConnected,
        Connected
    }
}
