namespace Foundation.Core.Models
{
    public enum IntelliZoomPosition
    {
        NotSupported = -1,
        Off = 0,
        On = 1
    }
}
