namespace Foundation.Core.BusinessLayer
{
    public enum PowerOnDelay
    {
        Off,
        Short,
        Medium,
        Long
    }
}
