using Xamarin.Forms;

namespace Component.ADB2CAuthorization.Forms.View
{
    /// <summary>
    /// Base of the introduction and no-internet pages. The pages replace their own Resources, so
    /// the styles they look up (IntroductionPageLabelStyle, IntroductionPagePrimaryButtonStyle)
    /// are put into the application's resources, unless the application defines them already.
    /// </summary>
    public class BaseIntroductionPage : ContentPage
    {
        public BaseIntroductionPage()
        {
            var application = Application.Current;
            if (application != null && !application.Resources.TryGetValue("IntroductionPageLabelStyle", out _))
            {
                application.Resources.MergedDictionaries.Add(new IntroductionPageStyles());
            }
        }
    }
}
