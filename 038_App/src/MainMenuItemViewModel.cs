using Foundation.Core.Ui.MVVM;

namespace HearingApp
{
    /// <summary>The drawer's section for the wellbeing main menu (its page binds its own view model).</summary>
    public class MainMenuItemViewModel : PropertyChangedHandlerBase
    {
    }
}
