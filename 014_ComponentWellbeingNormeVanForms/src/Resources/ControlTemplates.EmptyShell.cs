namespace Component.Wellbeing.NormeVan.Forms.Resources
{
    using System.Diagnostics.CodeAnalysis;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    [ExcludeFromCodeCoverage]
    public partial class ControlTemplates : ResourceDictionary
    {
    }
}
