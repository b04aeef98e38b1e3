/*
 * Sets up the ControlTemplates XAML class, whose constructor loads the build-compiled XAML and
 * then calls AddTemplates.
 */
namespace Component.Wellbeing.NormeVan.Forms.Resources
{
    using System.Diagnostics.CodeAnalysis;
    using Xamarin.Forms.Xaml;

    [ExcludeFromCodeCoverage]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ControlTemplates
    {
        public ControlTemplates()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so the XAML-declared content is already loaded.
            AddTemplates();
        }
    }
}
