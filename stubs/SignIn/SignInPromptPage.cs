// Stand-in for the sign-in web page of the Azure AD B2C service: asks for the account to sign in
// with. Sign in answers the typed account, Cancel (or back) answers nothing.
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Stubs.SignIn
{
    public class SignInPromptPage : ContentPage
    {
        private readonly TaskCompletionSource<string> _result = new TaskCompletionSource<string>();
        private readonly Entry _account;

        public SignInPromptPage()
        {
            Title = "Sign in";
            _account = new Entry { AutomationId = "TA-SignInAccount", Placeholder = "Account (e-mail)" };
            var signIn = new Button { AutomationId = "TA-SignInSubmit", Text = "Sign in" };
            signIn.Clicked += (s, e) => _result.TrySetResult(_account.Text);
            var cancel = new Button { AutomationId = "TA-SignInCancel", Text = "Cancel" };
            cancel.Clicked += (s, e) => _result.TrySetResult(null);
            Content = new StackLayout
            {
                Padding = 20,
                Children =
                {
                    new Label { Text = "Sign in (stand-in for the sign-in service)" },
                    _account,
                    signIn,
                    cancel
                }
            };
        }

        public Task<string> Result => _result.Task;

        protected override bool OnBackButtonPressed()
        {
            _result.TrySetResult(null);
            return true;
        }
    }
}
