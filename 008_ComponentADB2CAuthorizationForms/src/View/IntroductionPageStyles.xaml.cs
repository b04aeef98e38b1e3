using Xamarin.Forms;

namespace Component.ADB2CAuthorization.Forms.View
{
    /// <summary>
    /// The styles and colours the introduction pages name, in their plainest form.
    /// </summary>
    public partial class IntroductionPageStyles : ResourceDictionary
    {
        public IntroductionPageStyles()
        {
            InitializeComponent();
        }
    }
}
