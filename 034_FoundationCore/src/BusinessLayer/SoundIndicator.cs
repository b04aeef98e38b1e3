namespace Foundation.Core.BusinessLayer
{
    /// <summary>
    /// Whether the hearing aid plays its indicator sound for a change.
    /// </summary>
    public enum SoundIndicator
    {
        On,
        Off
    }
}
