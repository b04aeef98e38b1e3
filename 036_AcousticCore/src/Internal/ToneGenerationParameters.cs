namespace Acoustic.Core.Internal
{
    /// <summary>
    /// Parameters tone data is generated with; the player builds its tracks with the same sample rate.
    /// </summary>
    public class ToneGenerationParameters
    {
        public int SampleRate { get; } = 44100;
    }
}
