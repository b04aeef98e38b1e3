using Acoustic.Core.Models;

namespace Acoustic.Core.BusinessLayer.Bootstrapper
{
    /// <summary>
    /// Configuration of Acoustic: the output stream tones are played on.
    /// </summary>
    public class AcousticBootstrapperConfigurationArgs
    {
        public AcousticBootstrapperConfigurationArgs(OutputStream streamToUseForTones)
        {
            StreamToUseForTones = streamToUseForTones;
        }

        public OutputStream StreamToUseForTones { get; }
    }
}
