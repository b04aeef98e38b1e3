using Component.Contracts;

namespace Component.Onboarding
{
    public sealed partial class OnboardingService
    {
        private readonly IColorRepository _colorRepository;
    }
}
