/*
 * Builds the four onboarding color keys in the static constructor, each scoped by the service name
 * and named after the property it fills.
 */
using Component.Contracts.Models;

namespace Component.Onboarding
{
    public static partial class ColorKeys
    {
        public const string ServiceName = "Onboarding";

        static ColorKeys()
        {
            BackgroundColor = new ColorKey(ServiceName, nameof(BackgroundColor));
            TextColor = new ColorKey(ServiceName, nameof(TextColor));
            AccentColor = new ColorKey(ServiceName, nameof(AccentColor));
            ButtonColor = new ColorKey(ServiceName, nameof(ButtonColor));
        }
    }
}
