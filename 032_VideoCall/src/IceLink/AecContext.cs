using FM.IceLink;
using FM.IceLink.Android;
using FM.IceLink.AudioProcessing;

namespace VideoCall.IceLink
{
	/// <summary>
	/// Supplies IceLink's echo-cancellation processor and its output sink.
	/// </summary>
	public class AecContext : FM.IceLink.AecContext
	{
		protected override AecPipe CreateProcessor()
		{
			// Audio configuration for AEC: 48000Hz with two channels.
			var audioConfig = new AudioConfig(48000, 2);

			// Create the AEC processor.
			//
			// The configuration includes a bufferDelay parameter. This parameter should account for
			// any delay between the capture reference signal and the echo being captured. Here we
			// get a close value to start with by looking at the buffer delays of the respective
			// source and sink.
			var bufferDelay = AudioTrackSink.getBufferDelay(audioConfig) + AudioRecordSource.getBufferDelay(audioConfig);
			return new AecProcessor(audioConfig, bufferDelay);
		}

		/// <summary>
		/// Playback goes through AudioTrackSink, the same sink whose buffer delay feeds
		/// bufferDelay, so the estimate matches the actual output path.
		/// </summary>
		protected override AudioSink CreateOutputMixerSink(AudioConfig config)
		{
            return new AudioTrackSink(config);
		}
    }
}
