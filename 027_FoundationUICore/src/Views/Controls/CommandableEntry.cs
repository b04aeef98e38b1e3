using Xamarin.Forms;

namespace FoundationUI.Core.Views.Controls
{
    /// <summary>
    /// An entry for signed decimal numbers; its renderer sets the number keyboard.
    /// </summary>
    public class CommandableEntry : Entry
    {
    }
}
