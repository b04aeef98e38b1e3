/*
 * A ContentView whose layout comes from compiled XAML; the code-behind only builds it. The
 * attributes keep it out of coverage and silence two disposal warnings.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Component.Onboarding.Forms.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [ExcludeFromCodeCoverage]
    [SuppressMessage(
        "Type should not extend from disposable object (XamlGeneratedProperties) without defining destructor",
        "CA1001",
        Justification = "Xaml is not visible")]
    [SuppressMessage(
        "Microsoft Reliability",
        "CA2000: DisposeObjectsBeforeLosingScope",
        Justification = "Is a UI component")]
    public partial class ButtonBar : ContentView
    {
        public ButtonBar()
        {
            // Loads the XAML-defined children, so nothing can use them before this call.
            InitializeComponent();
        }
    }
}
