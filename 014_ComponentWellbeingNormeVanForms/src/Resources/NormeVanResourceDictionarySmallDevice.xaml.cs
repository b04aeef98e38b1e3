/*
 * Code-behind for a XAML resource dictionary that is compiled at build time; constructing it loads
 * the dictionary's resources through InitializeComponent.
 */
using System.Diagnostics.CodeAnalysis;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Component.Wellbeing.NormeVan.Forms.Resources
{
    [ExcludeFromCodeCoverage]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NormeVanResourceDictionarySmallDevice : ResourceDictionary
    {
        public NormeVanResourceDictionarySmallDevice()
        {
            InitializeComponent();
        }
    }
}
