using System.Threading.Tasks;
using Component.Contracts.Models;

namespace Component.Contracts
{
    /// <summary>
    /// Components register their onboarding content views by path; Show presents them as popups.
    /// </summary>
    public interface IOnboardingService
    {
        Task RegisterWelcomePage(string viewsPath);

        string WelcomePage { get; }

        Task RegisterOnboardingPages(string group, params string[] viewsPaths);

        Task Show(OnboardingScope scope = OnboardingScope.NotYetShownPages);
    }
}
