using System.Threading.Tasks;
using Component.ADB2CAuthorization.Forms;
using Component.ADB2CAuthorization.Forms.Services;
using Component.Contracts;
using Component.Contracts.Models;
using Component.PairingIdSync.Forms;
using Foundation.Core.BusinessLayer.Locator;

namespace HearingApp
{
    /// <summary>
    /// The first-run flow the components offer, in the order their code implies: onboarding,
    /// sign-in for the access token, then the pairing id that needs the token.
    /// </summary>
    public class FirstRun
    {
        private readonly IBasicLocator _locator;

        public FirstRun(IBasicLocator locator)
        {
            _locator = locator;
        }

        public static async Task RegisterOnboarding(IOnboardingService onboardingService)
        {
            await onboardingService.RegisterWelcomePage(ComponentsViews.OnBoarding.IntroductionPage);
            await onboardingService.RegisterOnboardingPages("Wellbeing", ComponentsViews.OnBoarding.WellbeingOnboarding);
            await onboardingService.RegisterOnboardingPages("RemoteControl", ComponentsViews.OnBoarding.RemoteControlOnboarding);
        }

        public async Task Run()
        {
            await _locator.Resolve<IOnboardingService>().Show();

            var accessToken = await _locator.Resolve<IAuthorizationService>().GetAccessToken(_locator.Resolve<IUIContextProvider>());
            if (string.IsNullOrEmpty(accessToken))
            {
                return;
            }

            var pairingIdSyncService = _locator.Resolve<IPairingIdSyncService>();
            var pairingId = await pairingIdSyncService.GetPairingId(accessToken);
            if (pairingId.IsValid())
            {
                await pairingIdSyncService.SendPairingId(pairingId, accessToken);
            }
        }
    }
}
