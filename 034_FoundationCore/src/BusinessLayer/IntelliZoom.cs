namespace Foundation.Core.BusinessLayer
{
    public enum IntelliZoom
    {
        Off = 0,
        On = 1
    }
}
