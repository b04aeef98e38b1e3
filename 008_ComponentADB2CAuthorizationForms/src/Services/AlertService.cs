/*
 * Shows dialogs on Application.Current.MainPage, so a main page must be set first. The action
 * sheet passes null for cancel and destruction, so only the given options appear. The returned
 * string is the pressed option.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Component.ADB2CAuthorization.Service;
using Xamarin.Forms;

namespace Component.ADB2CAuthorization.Forms.Services
{
    [ExcludeFromCodeCoverage]
    public class AlertService : IAlertService
    {
        public Task<string> DisplayAlertSheet(string title, params string[] options)
        {
            return Application
                .Current
                .MainPage
                .DisplayActionSheet(title, null, null, options);
        }

        public Task DisplayAlert(string title, string message, string cancel)
        {
            return Application
                .Current
                .MainPage
                .DisplayAlert(title, message, cancel);
        }
    }
}
