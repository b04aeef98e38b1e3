/*
 * Groups the onboarding view routes as string constants in nested static classes, so callers can
 * refer to each route by name instead of repeating its path.
 */
namespace Component.Contracts.Models
{
    public static class ComponentsViews
    {
        public static class OnBoarding
        {
            public const string IntroductionPage = "/wellbeing.onboarding/IntroductionPage";
            public const string RemoteControlOnboarding = "/wellbeing.onboarding/RemoteControlOnboarding";
            public const string WellbeingOnboarding = "/wellbeing.onboarding/WellbeingOnboarding";
        }
    }
}
