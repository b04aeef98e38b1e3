using System.Threading;
using System.Threading.Tasks;

namespace Acoustic.Core.Internal.Contracts
{
    /// <summary>
    /// Plays tone data (16-bit PCM at ToneGenerationParameters.SampleRate) on the phone's speaker.
    /// </summary>
    public interface IAcousticAdapter
    {
        void PlayTone(byte[] tone);
        Task<bool> PlayToneAsync(byte[] tone, CancellationToken cancellationToken);
    }
}
