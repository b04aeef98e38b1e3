/*
 * Declares a ContentPage subtype that adds no members of its own.
 */
using Xamarin.Forms;

namespace FoundationUI.Core.Views.MainDrawer
{
    public class MasterContentPage : ContentPage
    {
    }
}
