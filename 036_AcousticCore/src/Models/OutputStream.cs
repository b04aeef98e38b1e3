namespace Acoustic.Core.Models
{
    /// <summary>
    /// The phone's output stream for tones; Default is played as Media.
    /// </summary>
    public enum OutputStream
    {
        Default,
        Media,
        VoiceCall
    }
}
