namespace Foundation.Core.BusinessLayer.DataStructures.Configuration
{
    public enum Side
    {
        Left,
        Right,
        Unknown
    }
}
