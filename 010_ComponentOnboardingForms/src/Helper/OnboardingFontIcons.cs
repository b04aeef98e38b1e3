/*
 * Gives three single-character icon strings readable names so callers avoid raw escape codes.
 */
namespace Component.Onboarding.Forms.Helper
{
    public class OnboardingFontIcons
    {
        public const string Close = "\ue992";
        public const string CircleEmpty = "\ue900";
        public const string CircleFilled = "\ue901";
    }
}
