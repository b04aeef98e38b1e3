using Component.Contracts.Models;

namespace Component.Onboarding
{
    public static partial class ColorKeys
    {
        public static ColorKey BackgroundColor { get; }

        public static ColorKey TextColor { get; }

        public static ColorKey AccentColor { get; }

        public static ColorKey ButtonColor { get; }
    }
}
