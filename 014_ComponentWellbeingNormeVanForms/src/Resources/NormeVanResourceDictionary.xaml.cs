using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Component.Wellbeing.NormeVan.Forms.Resources
{
    /// <summary>
    /// The colours, size and styles the wellbeing views name as dynamic resources.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NormeVanResourceDictionary : ResourceDictionary
    {
        public NormeVanResourceDictionary()
        {
            InitializeComponent();
        }
    }
}
