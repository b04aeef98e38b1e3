namespace Foundation.Core.BusinessLayer
{
    public enum IndicatorBatteryInterval
    {
        Off,
        Fast,
        Medium,
        Slow
    }
}
