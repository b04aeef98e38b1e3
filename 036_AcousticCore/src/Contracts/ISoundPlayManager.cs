using Acoustic.Core.Models;

namespace Acoustic.Core.Contracts
{
    /// <summary>
    /// Checks the phone's state before a tone plays and keeps the output stream used for tones.
    /// </summary>
    public interface ISoundPlayManager
    {
        SoundPlayStatus GetPlayStatus();
        void SetDeviceStream(OutputStream outputStream);
        OutputStream GetDeviceStream();
    }
}
