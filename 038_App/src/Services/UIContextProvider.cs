using Component.ADB2CAuthorization.Forms;
using Foundation.Core.BusinessLayer.Configuration;

namespace HearingApp.Services
{
    /// <summary>The sign-in's UI parent: the running activity.</summary>
    public class UIContextProvider : IUIContextProvider
    {
        public object UIContext => AppData.ActivityContext;
    }
}
