/*
 * Implements the audio service interface with empty methods, so session start and end calls do
 * nothing.
 */
using VideoCall.Core.Services;

namespace VideoCall.Droid.Services
{
    public class NullAudioService : IAudioService
    {
        public void InitializeAudioSession()
        {
        }

        public void TerminateAudioSession()
        {

        }
    }
}
