namespace Component.Contracts.Models
{
    /// <summary>
    /// Which onboarding pages IOnboardingService.Show presents.
    /// </summary>
    public enum OnboardingScope
    {
        WelcomePageAndFeaturePages,
        AllFeaturePages,
        NotYetShownPages
    }
}
