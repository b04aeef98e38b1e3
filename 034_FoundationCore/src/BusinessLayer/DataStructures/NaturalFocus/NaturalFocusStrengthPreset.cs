namespace Foundation.Core.BusinessLayer.DataStructures.NaturalFocus
{
    /// <summary>
    /// Natural-focus strength; 1-based, the FAPI step is the value minus one.
    /// </summary>
    public enum NaturalFocusStrengthPreset
    {
        Low = 1,
        Medium = 2,
        High = 3
    }
}
