namespace Foundation.Core.BusinessLayer
{
    /// <summary>
    /// Side-look / narrow-focus direction.
    /// </summary>
    public enum EnumSlnfState
    {
        Off = 0,
        Front = 1,
        Left = 2,
        Back = 3,
        Right = 4
    }
}
