using Foundation.Core.BusinessLayer;
using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.BusinessLayer.DataStructures.NaturalFocus;
using Foundation.Core.BusinessLayer.DataStructures.OwnVoiceDetection;
using FapiAccessLayer;

namespace Fapi.Core.Internals.Extension
{
    /// <summary>Microphone mode as the hearing aid reports it (the mode number of the device).</summary>
    public enum MicrophoneOperationMode
    {
        Unknown = -1
    }

    /// <summary>Converts FAPI step values to the app's types and back.</summary>
    public static class FapiStepExtensions
    {
        /// <summary>Steps are 0-based, the app's strengths 1-based (Low = 1).</summary>
        public static OvdStrength ToOvdStrength(this Step step) => (OvdStrength)(step.ID + 1);

        /// <summary>Steps are 0-based, the app's presets 1-based (Low = 1).</summary>
        public static NaturalFocusStrengthPreset ToNaturalFocusStrengthPreset(this Step step) =>
            (NaturalFocusStrengthPreset)(step.ID + 1);

        public static ShellType ToShellType(this Step step)
        {
            switch (step?.ID)
            {
                case 0:
                    return ShellType.Standard;
                case 1:
                    return ShellType.Custom;
                default:
                    return ShellType.Unknown;
            }
        }

        public static MicrophoneOperationMode ToMicrophoneOperationMode(this Step step) =>
            step == null ? MicrophoneOperationMode.Unknown : (MicrophoneOperationMode)step.ID;

        /// <summary>The commands take "suppress indicator": a sound indicator On is sent as No.</summary>
        public static YesNoStep ToInvertedYesNoStep(this SoundIndicator soundIndicator) =>
            soundIndicator == SoundIndicator.On ? YesNoStep.No : YesNoStep.Yes;
    }
}
