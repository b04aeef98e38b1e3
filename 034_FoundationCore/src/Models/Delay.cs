namespace Foundation.Core.Models
{
    /// <summary>
    /// Power-on delay of a hearing aid.
    /// </summary>
    public enum Delay
    {
        Off = 0,
        Short = 1,
        Medium = 2,
        Long = 3
    }
}
