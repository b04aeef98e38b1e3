using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
namespace Component.Wellbeing.NormeVan.Forms.Resources
{
    /// <summary>
    /// Content comes from the compiled Resources/ControlTemplates.xaml; the class body stays empty,
    /// so templates are defined in markup.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile), ExcludeFromCodeCoverage, XamlFilePath("Resources/ControlTemplates.xaml")]
    public partial class ControlTemplates : ResourceDictionary
    {
    }
}
